using UnityEngine;

public class clsDestroyParentOnCollision : MonoBehaviour {

	public GameObject THISPARENT;
	public Transform THISTRANSFORM;
	public bool bolAutoAssignParent;
	public string strTriggerTag = "Building";										// Desired Objects

	public void OnTriggerEnter(Collider cldrHit)
	{
		// Destroys the assigned parent, not necessarily this object, when a matching tag enters.
		if (cldrHit.GetComponent<Collider>().gameObject.tag == strTriggerTag)						// Check to see if the Collider is my intended target
		{
			Destroy(THISPARENT);
		}
	}
}
