/*
 * Arms this object fltDelayedEnable seconds after it leaves a trigger tagged strTag; once armed,
 * entering such a trigger destroys it.
 */
using UnityEngine;
using System.Collections;

public class clsDestroyOnTriggerAfterExit : MonoBehaviour {
	
	public clsSpawnOnDestroy sodRemoveBang;
	private bool bolDestroyMe;
	public string strTag = "CleanUp";
	public string strNoBangTag = "CleanUp";
	public bool bolIHaveAnExplosion = true;
	private float fltDelayedEnable = .5f;

	// Use this for initialization
	void Start () {
	}

	void OnTriggerExit(Collider other) 
	{
		if (other.GetComponent<Collider>().gameObject.tag == strTag)
		{
			StartCoroutine(DelayedEnable(fltDelayedEnable));
		}
	}
	
	// On Collision destroy the gameObject Crate
	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider>().gameObject.tag == strTag & bolDestroyMe)
		{
			// With the defaults both tags are "CleanUp", so this branch runs and the bang is
			// turned off when bolIHaveAnExplosion is set.
			if (other.GetComponent<Collider>().gameObject.tag == strNoBangTag)
			{
				if(bolIHaveAnExplosion)
				{
					sodRemoveBang.setGoOutWithABang(false);
				}
				
				Destroy(gameObject);
			}
			else
			{
				Destroy(gameObject);
			} 
		}
	}

	IEnumerator DelayedEnable(float fltWaitTime)
	{
		yield return new WaitForSeconds(fltWaitTime);
		// Stays true; later exits only start more waits.
		bolDestroyMe = true;
	}

}
