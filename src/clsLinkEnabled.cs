/*
 * Activates the linked object when this component is enabled and deactivates it when disabled.
 */
using UnityEngine;

public class clsLinkEnabled : MonoBehaviour 
{
	[SerializeField]
	GameObject goLinked;

	void OnEnable()
	{
		goLinked.SetActive(true);
	}
	
	void OnDisable()
	{
		goLinked.SetActive(false);
	}

}
