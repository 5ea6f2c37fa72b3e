/*
 * Destroys this object when a collider carrying strTag enters after one with that tag has left,
 * provided that tag also equals strNoBangTag.
 */
using UnityEngine;

public class clsTutDestroyOnTriggerAfterExit : MonoBehaviour 
{
	public int intPoints = 1;
	public string strTag = "CleanUp";
	public string strNoBangTag = "CleanUp";
	public bool bolIHaveAnExplosion = true;
	
	bool bolDestroyMe = false;
	
	void Start () 
	{
	
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.GetComponent<Collider>().gameObject.tag == strTag)
		{
			bolDestroyMe = true;
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		if((other.GetComponent<Collider>().gameObject.tag == strTag) && (bolDestroyMe))
		{
			// Destruction needs the other collider's tag to equal both strings; with the defaults
			// both are CleanUp.
			if(other.GetComponent<Collider>().gameObject.tag == strNoBangTag)
			{			
				Destroy(gameObject);
			}
		}
	}
}
