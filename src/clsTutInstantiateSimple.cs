/*
 * Spawns random prefabs from gobjObjectPrefabs at THISTRANSFORM on a fixed-step timer. The first
 * attempt comes after fltInitialInstantiation seconds, then one every fltInstantiateInterval. Each
 * attempt rolls intChanceToSpawn and counts toward intMaxToInstantiate (0 means unlimited). Each
 * clone is destroyed after fltLifeSpan.
 */
using UnityEngine;

public class clsTutInstantiateSimple : MonoBehaviour
{
	public Transform		THISTRANSFORM;
	public float			fltLifeSpan = 15.5f;

	public float			fltPrefabYRotation;

	public int				intMaxToInstantiate;
	public float			fltInstantiateInterval;
	public float			fltInitialInstantiation;
	public int				intChanceToSpawn = 33;

	public GameObject[]		gobjObjectPrefabs;

	private float			fltTimeOfNextSpawn;
	private int				intObjectCount;
	
	void Start()
	{
		fltTimeOfNextSpawn = Time.timeSinceLevelLoad + fltInitialInstantiation;
		createObject();
	}
	
	void FixedUpdate ()
	{
		createObject();
	}
			
	private void createObject()
	{
		if (fltTimeOfNextSpawn < Time.timeSinceLevelLoad && (intObjectCount < intMaxToInstantiate || intMaxToInstantiate == 0))
		{
			// The next time is set before the roll, so a failed roll still waits a full interval.
			setNextSpawnTime();
			
			if (getChanceToSpawn())
			{
				intObjectCount++;
				GameObject myClone = Instantiate (gobjObjectPrefabs[getCoinToss()], THISTRANSFORM.position, Quaternion.Euler (0, fltPrefabYRotation, 0));
				Destroy(myClone, fltLifeSpan);
			}
		}
	}
	
	private bool getChanceToSpawn()
	{
		// Random.Range(1, 100) yields 1 to 99, so the default 33 passes for values 1 to 32, 32 of
		// 99 cases.
		return Random.Range(1, 100) < intChanceToSpawn;
	}
	
	private int getCoinToss()
	{
		// The integer maximum is exclusive, so any prefab index can come up and none is out of
		// range.
		return Random.Range (0, gobjObjectPrefabs.Length);
	}
	
	private void setNextSpawnTime()
	{
		fltTimeOfNextSpawn = Time.timeSinceLevelLoad + fltInstantiateInterval;
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = new Vector4(1,1,0,0.3f);
		Gizmos.DrawCube(THISTRANSFORM.position, new Vector3(32,32,32));
	}
}
