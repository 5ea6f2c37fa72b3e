/*
 * Spawns copies of the first prefab in gobjObjectPrefabs, each destroyed after fltLifeSpan. It
 * works in one of two modes. With a nonzero fltInstantiateInterval, it spawns on a jittered timer.
 * Otherwise it spawns whenever THISTRANSFORM's z falls below v3NextPosition.z, which every
 * createObject call moves by v3InstantiateOffset. A spawn also needs a clear check sphere, the
 * intMaxToInstantiate cap (0 means no cap) and a random roll. A clone can itself be a spawner
 * configured from the New* fields.
 */
using UnityEngine;

public class clsTutInstantiateObject : MonoBehaviour
{
	public Transform		THISTRANSFORM;
	public float			fltLifeSpan = 15.5f;

	public float			fltPrefabYRotation;

	public int				intMaxToInstantiate;
	public float			fltInstantiateInterval;
	public float			fltRandomIntervalPercent = 0.25f;

	private float			fltRandomizedTime;
	private float			fltAppliedPercent;
	public Vector3			v3InstantiateOffset = Vector3.zero;

	public GameObject[]		gobjObjectPrefabs;

	public bool				bolUseSpawnFrequencyModifier;
	public Vector3			v3PositionOffset = Vector3.zero;

	public int				intRandomChance = 200;
	public float			fltCheckSpereRadius = 12.5f;

	private Vector3			v3NextPosition = Vector3.zero;

	private float			fltTimeAtLastSpawn;
	private int				intObjectCount;

	public bool				bolIsInstantiator;
	public float			fltNewPrefabYRotation;
	public float			fltNewLifeSpan = 1;

	public int				intNewMaxToInstantiate = 1;
	public float			fltNewInstantiateInterval = 5;
	public Vector3			v3NewPositionOffset = Vector3.zero;


	void Start()
	{
		v3NextPosition = THISTRANSFORM.position + v3PositionOffset;
		createObject();
		// The timer mode measures from this point, after the first createObject in Start.
		fltTimeAtLastSpawn = Time.timeSinceLevelLoad;	// needed for firstTime through if timerlogic used
	}
	
	void Update()
	{		
		if (fltInstantiateInterval != 0)
		{
			// The threshold is redrawn every frame. With interval 5 and 0.25, each frame picks a
			// time between last+5 and last+6.25, so the spawn happens on the first frame after
			// last+5 whose draw falls below the current time.
			fltAppliedPercent = fltInstantiateInterval * fltRandomIntervalPercent;
			fltRandomizedTime = Random.Range(fltTimeAtLastSpawn + fltInstantiateInterval, fltTimeAtLastSpawn + fltInstantiateInterval + fltAppliedPercent);
			if (fltRandomizedTime < Time.timeSinceLevelLoad)
			{
				createObject();
				fltTimeAtLastSpawn = Time.timeSinceLevelLoad;
			}
		}
		// positioning method
		else if (THISTRANSFORM.position.z < v3NextPosition.z)
		{
			createObject();
		}
	}
			
	private void createObject()
	{
		if (getPositionClear() && (intObjectCount < intMaxToInstantiate || intMaxToInstantiate == 0))
		{
			int intRandom;
			if (bolUseSpawnFrequencyModifier)
				intRandom = intRandomChance;
			else
				intRandom = intRandomChance;

			// The integer Random.Range returns 1 to 99. The default intRandomChance of 200
			// therefore always passes, while 50 would pass for 49 of 99 values.
			if (Random.Range(1, 100) < intRandom)
			{
				intObjectCount++;
			
				GameObject myClone;
				// A zero offset spawns at the spawner itself; otherwise the spawn goes to the
				// advancing v3NextPosition.
				if (v3InstantiateOffset == Vector3.zero)
				{
					myClone = Instantiate (gobjObjectPrefabs[0], THISTRANSFORM.position, Quaternion.Euler (0, fltPrefabYRotation, 0));
				}
				else
				{
					myClone = Instantiate (gobjObjectPrefabs[0], v3NextPosition, Quaternion.Euler (0, fltPrefabYRotation, 0));
				}
				
				Destroy(myClone, fltLifeSpan);
				
				if (bolIsInstantiator)
					setNewInstantiator(myClone);
			}
		}
		
		// The next position advances on every call, even when nothing spawned, so in position mode
		// a blocked or failed spawn is skipped rather than retried.
		setNextPosition();
	}
	
	public void setNewInstantiator(GameObject goCreatedInstantiator)
	{
		// The clone must carry clsTutInstantiateObject. The fields are written right after
		// Instantiate, before the clone's Start runs, so its first createObject already uses the
		// new settings.
		clsTutInstantiateObject ioNewInst = goCreatedInstantiator.GetComponent<clsTutInstantiateObject>();	
		ioNewInst.fltPrefabYRotation = fltNewPrefabYRotation;
		ioNewInst.fltLifeSpan = fltNewLifeSpan;
		ioNewInst.intMaxToInstantiate = intNewMaxToInstantiate;
		ioNewInst.fltInstantiateInterval = fltNewInstantiateInterval;
		ioNewInst.v3PositionOffset = v3NewPositionOffset;
	}
	
	private void setNextPosition()
	{
		v3NextPosition += v3InstantiateOffset;
	}
	
	private bool getPositionClear()
	{
		// The spawn counts as blocked if any collider in layer mask 1024 lies within
		// fltCheckSpereRadius of the spawner.
		return !Physics.CheckSphere(THISTRANSFORM.position, fltCheckSpereRadius, 1024);
	}

	void OnDrawGizmos()
	{
		Gizmos.color = new Vector4(1,1,0,0.3f);
		Gizmos.DrawCube(THISTRANSFORM.position, new Vector3(32,32,32));
		
		Gizmos.color = new Vector4(1,0,0,0.3f);
		Gizmos.DrawSphere(THISTRANSFORM.position, fltCheckSpereRadius);
	}
}
