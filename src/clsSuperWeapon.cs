/*
 * Holds the spawn settings that clsWeaponSwipe reads when placing a super attack: distance along
 * the swipe, height and prefab.
 */
using UnityEngine;

public class clsSuperWeapon : MonoBehaviour {

	[SerializeField]
	private GameObject goSuperPrefab;
	[SerializeField]
	private float fltSpawnDistance = 300f;
	[SerializeField]
	private float fltSpawnHeight = 85f;

	
	public float getSpawnDistance(){return fltSpawnDistance;}
	public float getSpawnHeight(){return fltSpawnHeight;}
	public GameObject getPrefab(){return goSuperPrefab;}


}
