/*
 * Applies a one-time blast on Start to every collider within fltRadius of THISTRANSFORM. Colliders
 * tagged strAutomobileTag get a reduced push through their clsWheelCapsule; any other collider
 * with a Rigidbody gets the full AddExplosionForce.
 */
using UnityEngine;

public class clsExplode : MonoBehaviour
{
	[SerializeField]private Transform 	THISTRANSFORM;

	private Collider[] hitColliders;
	
	[SerializeField]private float fltRadius = 5;
	[SerializeField]private float fltPower = 10;
	[SerializeField]private float fltUpwardsModifier = 5;
	
	[SerializeField]private string strAutomobileTag = "Automobile";
	[SerializeField]private float fltAutoForceModifier = 0.33f;
	
	void Start()
	{
		hitColliders = Physics.OverlapSphere(THISTRANSFORM.position, fltRadius);
		for (int i = 0; i < hitColliders.Length; i++)
		{
			if (hitColliders[i].tag == strAutomobileTag)
			{
				// A collider with the automobile tag must carry clsWheelCapsule. With the defaults
				// its power is 10 * 0.33 = 3.3 instead of 10.
				clsWheelCapsule mycwc = hitColliders[i].GetComponent<clsWheelCapsule>();
				
				mycwc.setExplode(fltPower * fltAutoForceModifier, THISTRANSFORM.position, fltRadius, fltUpwardsModifier);
			}
			else if (hitColliders[i].GetComponent<Rigidbody>())
			{
				Rigidbody rbCurrentRigidbody = hitColliders[i].GetComponent<Rigidbody>();
				rbCurrentRigidbody.AddExplosionForce(fltPower, THISTRANSFORM.position, fltRadius, fltUpwardsModifier);
			}
		}
	}
}
