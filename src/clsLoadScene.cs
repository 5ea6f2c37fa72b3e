/*
 * Waits fltDelayToLoadScene seconds, hides the loading image and optionally drops the screen to a
 * low resolution before loading sceneToLoad. Update keeps the image centered in its parent every
 * frame until then.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class clsLoadScene : MonoBehaviour
{
	public float		fltDelayToLoadScene = 5;

	public Image		imgImage;

	public bool			bolCustomResolution = true;
	public int 			intResolutionX = 180;
	public int			intResolutionY = 320;
	public string 		sceneToLoad = "03 - RandomTop";

	public int 			intAspectRatioWidth = 3;
	public int 			intAspectRatioHeight = 4;

	public void Start() 
	{
		StartCoroutine(delayedSceneLoad(fltDelayToLoadScene));
	}
	
	public void Update() 
	{
		if (imgImage)
		{
			imgImage.rectTransform.localPosition = Vector3.zero;
		}
	}
	
	private IEnumerator delayedSceneLoad(float fltWaitTime)
	{
		yield return new WaitForSeconds(fltDelayToLoadScene);
		
		// remove loading light element
		if (imgImage)
		{
			imgImage.enabled = false;
		}

		// create a sudo-pixelation by having a low resolution
		if (bolCustomResolution)
		{
			int intNewResolutionX = intResolutionX;
			// The height follows the device aspect ratio from the fixed width. A 1080x1920 screen
			// with width 180 gives 180 * 1.777... = 319.99, which the int cast truncates to 319.
			int intNewResolutionY = (int)(intResolutionX * ((float)Screen.height / Screen.width));

			Screen.SetResolution(intNewResolutionX, intNewResolutionY, true);
		}

		// loads the actual scene
		Application.LoadLevel(sceneToLoad);

	}
	
}
