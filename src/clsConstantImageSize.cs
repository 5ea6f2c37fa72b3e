using UnityEngine;
using UnityEngine.UI;

public class clsConstantImageSize : MonoBehaviour
{
	public Image imgImage;
	// Use this for initialization
	void Start ()
	{
		// Equal anchor min and max at the centre stop the image stretching with its parent.
		imgImage.rectTransform.pivot = new Vector2(0.5f, 0.5f);
		imgImage.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
		imgImage.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
		imgImage.rectTransform.anchoredPosition = new Vector2(0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
