/*
 * Steps weapon components on this object from swipe to projectile to remote bomb, and separately
 * cycles an index through a prefab array.
 */
using UnityEngine;

public class clsSwitchWeapon : MonoBehaviour
{
	public clsWeaponSwipe wpWeapon;	//Defines Weapon
	public GameObject[] gobjObjectPrefabs;
	public clsWeaponProjectile THISWEAPONPROJECTILE; //Define Weapon's Clase
	public clsWeaponSwipe THISWEAPONSWIPE;
	
	int intCurrentIndex;
	
	public void setSwitchSuperWeapon()
	{
		// For three prefabs the index goes 0, 1, 2, 0; an empty array leaves it at 0.
		intCurrentIndex += 1;
		if(intCurrentIndex >= gobjObjectPrefabs.Length)
		{
			intCurrentIndex = 0;
		}
	}

	public void setSwitchWeapon()
	{
		// The projectile check runs first, so a projectile enabled by the swipe branch below is
		// not advanced again in the same call.
		if(THISWEAPONPROJECTILE.enabled)
		{
			GetComponent<clsWeaponProjectile>().enabled = false;
			GetComponent<clsWeaponRemoteBomb>().enabled = true;
		}
		if(THISWEAPONSWIPE.enabled)
		{
			GetComponent<clsWeaponSwipe>().enabled = false;
			GetComponent<clsWeaponProjectile>().enabled = true;
		}
	}
}
