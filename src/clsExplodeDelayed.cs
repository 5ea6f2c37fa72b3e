/*
 * Applies a one-off explosion after a delay: Start launches a coroutine that waits fltDelay
 * seconds and then pushes every collider inside fltRadius.
 */
using UnityEngine;
using System.Collections;

public class clsExplodeDelayed : MonoBehaviour {

	[SerializeField]
	private Transform THISTRANSFORM;

	private Collider[] hitColliders;
	[SerializeField]
	private float fltRadius = 5f;
	[SerializeField]
	private float fltPower = 10f;
	[SerializeField]
	private float fltUpwardsModifier = 5f;
	[SerializeField]
	private string strAutomobileTag = "Automobile";
	[SerializeField]
	private float fltAutoForceModifier = 0.33f;
	[SerializeField]
	private float fltDelay = 5f;

	private void Start () {

		StartCoroutine( waitToExplode(fltDelay) );
	}

	void setExplosion () {
		print("BOOM!");
		hitColliders = Physics.OverlapSphere(THISTRANSFORM.position, fltRadius);
		
		for (int i = 0; i < hitColliders.Length; i++) {
			// Colliders with the automobile tag get a reduced force through their clsWheelCapsule
			// instead of a direct Rigidbody push; with the defaults that is 10 × 0.33 = 3.3.
			if(hitColliders[i].tag == strAutomobileTag){
				clsWheelCapsule wcCap = hitColliders[i].GetComponent<clsWheelCapsule>();
				wcCap.setExplode(fltPower * fltAutoForceModifier, THISTRANSFORM.position, fltRadius, fltUpwardsModifier );
				continue;
			}
			Rigidbody rgbdy = hitColliders[i].GetComponent<Rigidbody>();
			
			// Colliders without a Rigidbody are skipped.
			if (rgbdy) {
				rgbdy.AddExplosionForce(fltPower, THISTRANSFORM.position, fltRadius, fltUpwardsModifier);
			}
		}
	}

	IEnumerator waitToExplode(float fltWait) {

		yield return new WaitForSeconds(fltWait);
		setExplosion();
	}
}
