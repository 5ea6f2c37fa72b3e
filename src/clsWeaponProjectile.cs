/*
 * Fires projectile prefabs from THISTRANSFORM, with at most intMaxShots counted at once. Each shot
 * gets the ray's direction times fltProjectileSpeed as force, plus spin, and is destroyed after
 * fltProjectileLifeSpan. SetAddBullet frees a slot, and each projectile's clsBombInventory
 * receives a reference to this object's clsWeaponProjectile.
 */
using UnityEngine;

public class clsWeaponProjectile : MonoBehaviour
{
	public Transform		THISTRANSFORM;
	
	public GameObject 	objProjectilePrefab;
	
	public float 		fltProjectileSpeed 		= 10000;
	public float 		fltProjectileLifeSpan 	= 5;
	
	public int			intMaxShots				= 3;
	public int 			intCurrentShots;    
	
	public void setFireProjectile(Ray rayInput)
	{
		if (intCurrentShots < intMaxShots)
		{
			intCurrentShots++;
			GameObject object_instance = Instantiate (objProjectilePrefab, THISTRANSFORM.position, THISTRANSFORM.rotation);
			// The prefab must have clsBombInventory and a Rigidbody, or these GetComponent calls
			// return null.
			object_instance.GetComponent<clsBombInventory>().wpAmmoReset = gameObject.GetComponent<clsWeaponProjectile>();
			object_instance.GetComponent<Rigidbody>().AddForce(rayInput.direction*fltProjectileSpeed);
			object_instance.GetComponent<Rigidbody>().AddTorque(Vector3.forward*100000000);
			// Random.Range(0, 2) returns 0 or 1, so the spin about the up axis goes either way
			// with equal chance.
			if (Random.Range (0, 2) == 1)
				object_instance.GetComponent<Rigidbody>().AddTorque(Vector3.up*1000000000);
			else
				object_instance.GetComponent<Rigidbody>().AddTorque(Vector3.up*-1000000000);
			Destroy (object_instance, fltProjectileLifeSpan);
		}
	}
	
	public void SetAddBullet ()
	{
		// The guard keeps the count at zero or above when slots are freed more times than shots
		// were fired.
		if (intCurrentShots > 0)
			intCurrentShots--;
	}



}
