/*
 * Casts the given ray up to 2000 units against layer mask 2048. On a hit it records a destroyed
 * object of type intObjectType, plays acLaser, destroys the hit object and returns true.
 */
using UnityEngine;

public class clsBulletLaser : MonoBehaviour
{
	public 		AudioClip acLaser;
	
	[SerializeField] private int intObjectType = 3;

	public bool DefensiveLaser(Ray rayInput)
	{
		RaycastHit hit = new RaycastHit();
		bool bolHitObject = false;

		if (Physics.Raycast(rayInput, out hit, 2000, 2048))
		{
			clsGlobalsStats.INST.setDestroyed(intObjectType);
			
			GetComponent<AudioSource>().PlayOneShot(acLaser);
			
			Destroy (hit.transform.gameObject);
			
			bolHitObject = true;
			
		}
		return bolHitObject;
	}
}
