/*
 * Spawns a randomly chosen super weapon along a swipe ray, offset from tfrmSuperTarget and facing
 * the direction of the swipe.
 */
using UnityEngine;

public class clsWeaponSwipe : MonoBehaviour {

	//SERIALIZED VARIABLES
	[SerializeField]
	public clsSuperWeapon[] swSuperPrefabs;
	[SerializeField]
	public Transform tfrmSuperTarget;
	
	[SerializeField]
	public int intIndex;

	public void setSpawnSwipeAttack (Ray rayInput) {

		// Integer Range leaves out the upper bound, so intIndex covers every element; the array
		// must not be empty.
		intIndex = Random.Range(0, swSuperPrefabs.Length);

		Quaternion quatRotationVector = Quaternion.FromToRotation(Vector3.forward, rayInput.direction);
		Vector3 v3Spawn = rayInput.direction * swSuperPrefabs[intIndex].getSpawnDistance();
		
		//COVNERT V3 
		v3Spawn += tfrmSuperTarget.position;
		
		//SET THE SPAWN HEIGHT
		v3Spawn.y = swSuperPrefabs[intIndex].getSpawnHeight();
		
		//SPAWN THE LASER
		Instantiate(swSuperPrefabs[intIndex], v3Spawn, quatRotationVector);

	}

	public GameObject getPrefab () {return swSuperPrefabs[intIndex].getPrefab();}
	public Transform getTargetTransform () {return tfrmSuperTarget;}
}
