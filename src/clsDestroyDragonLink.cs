/*
 * Turns one linked body part into a falling physics object when StartDestruction is called: stops
 * its animation, frees its Rigidbody with gravity, unparents it, arms clsSpawnOnDestroy, and
 * destroys it after fltLifeSpan.
 */
using UnityEngine;

public class clsDestroyDragonLink : MonoBehaviour {

	public GameObject THISPARENT;
	public Transform THISTRANSFORM;
	public Animation THISANIMATION;
	public Rigidbody THISRIGIDBODY;
	public clsSpawnOnDestroy THISSOD;
	private bool bolIsBeingDestroyed;
	private int intLinkType;
	public float fltLifeSpan;

	// Method used to initiate the sequential destruction of each dragon link
	public void StartDestruction()
	{
		// Type 1 links also stop their clsFireEnemyBullet.
		if (intLinkType == 1)
		{
			THISTRANSFORM.GetComponent<clsFireEnemyBullet>().enabled = false;
		}

		bolIsBeingDestroyed = true;
		THISANIMATION.enabled = false;
		THISRIGIDBODY.isKinematic = false;
		THISRIGIDBODY.freezeRotation = false;
		THISRIGIDBODY.useGravity = true;										// Once destroyed drop to ground
		THISTRANSFORM.parent = null;
		THISSOD.setGoOutWithABang(true);
		Destroy(gameObject, fltLifeSpan);
	}

	public void setIsBeingDestroyed(bool bolNewDestroy)
	{
		bolIsBeingDestroyed = bolNewDestroy;
	}

	public bool getIsBeingDestroyed()
	{
		return bolIsBeingDestroyed;
	}

	public void setLinkType(int intNewLinkType)
	{
		// Values outside 0 to 2 are ignored, keeping the old type, which starts at 0.
		if (intNewLinkType >= 0 && intNewLinkType <= 2)
		{
			intLinkType = intNewLinkType;
		}
	}

	public int getLinkType()
	{
		return intLinkType;
	}
}
