using UnityEngine;

public class clsDestroyDragonWeakLink : MonoBehaviour {

	public GameObject THISPARENT;
	public Transform THISTRANSFORM;
	public clsDestroyDragonLink THISDDL;
	public clsDestroyDragonLink[] ddlDragonLinkChild;
	private clsTimedObjectDestructor todTemp;
	[SerializeField]
	private int intObjectType = 2;
	public string strTriggerTag = "Goal";

	// if a trigger is entered destroy the claw
	void OnTriggerEnter(Collider cldrHit)
	{
		// A link already falling apart does not trigger again, so the object is counted only once.
		if (!THISDDL.getIsBeingDestroyed() && cldrHit.GetComponent<Collider>().gameObject.tag == strTriggerTag)											// Check to see if the Collider is my intended target
		{
			// Children are released and unparented before THISPARENT is destroyed, so they survive
			// to fall.
			DestroyEverything();
			clsGlobalsStats.INST.setDestroyed(intObjectType);																					// Record destroyed objects
			Destroy(THISPARENT);
		}
	}
	
	private void DestroyEverything()
	{
		for (int i = 0; i < ddlDragonLinkChild.Length; i++)
		{
			// Entries already destroyed test false and are skipped.
			if (ddlDragonLinkChild[i])
			{
				ddlDragonLinkChild[i].StartDestruction();
			}
		}
	}
}
