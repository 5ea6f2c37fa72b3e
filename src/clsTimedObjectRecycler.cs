using UnityEngine;
using System.Collections;

public class clsTimedObjectRecycler : MonoBehaviour {
	
	public float fltLifeSpan = 1f;

	// Use this for initialization
	void Start () 
	{
		// Waits fltLifeSpan seconds, then recycles the object by deactivating it.
		StartCoroutine(waitToRecycle(fltLifeSpan));
	}

	IEnumerator waitToRecycle(float fltWait)
	{
		yield return new WaitForSeconds(fltWait);
		gameObject.SetActive(false);
	}
}
