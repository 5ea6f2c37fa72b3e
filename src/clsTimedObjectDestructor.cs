using UnityEngine;

public class clsTimedObjectDestructor : MonoBehaviour {
	
	public float fltLifeSpan = 1f;
	
	// Use this for initialization
	void Start () 
	{
		// The countdown is fixed at Start. Changing fltLifeSpan later has no effect.
		Destroy(gameObject, fltLifeSpan);
	}
}
