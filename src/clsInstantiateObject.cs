/*
 * Spawns copies of its first prefab, either on a randomized timer or whenever this transform
 * passes a z threshold. Each attempt must pass a clearance sphere, an optional cap and a
 * percentage roll. Copies are destroyed after fltLifeSpan, and when bolIsInstantiator is set each
 * copy's own clsInstantiateObject is configured from the New-prefixed fields, so one spawner can
 * seed others. Start makes one attempt at once.
 */
using UnityEngine;


public class clsInstantiateObject : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public GameObject[] gobjObjectPrefabs;
    public float fltPrefabYRotation = 0f;
    public int intMaxToInstantiate = 0;
    public float fltInstantiateInterval = 0f;
    public float fltLifeSpan = 15.5f;
    /// <summary>
    /// Extra random delay as a fraction of the interval: with an interval of 4 and 0.25, a spawn
    /// falls due between 4 and 5 seconds after the last one.
    /// </summary>
    public float fltRandomIntervalPercent = 0.25f;
    public Vector3 v3InstantiateOffset = Vector3.zero;
    public Vector3 v3PositionOffset = Vector3.zero;
    /// <summary>
    /// This is compared against a roll of 1 to 99, so the default of 200 always passes and 0 never
    /// does.
    /// </summary>
    public int intRandomChance = 200;
    /// <summary>
    /// Radius of the clearance sphere that getPositionClear tests around this transform.
    /// </summary>
    public float fltCheckSpereRadius = 12.5f;
    public bool bolUseSpawnFrequencyModifier = false;
    private Vector3 v3NextPosition = Vector3.zero;
    private float fltTimeAtLastSpawn = 0.0f;
    private int intObjectCount = 0;
    private float fltRandomizedTime = 0.0f;
    private float fltAppliedPercent = 0f;
    public bool bolIsInstantiator = false;
    public float fltNewPrefabYRotation = 0f;
    public float fltNewLifeSpan = 1.0f;
    public int intNewMaxToInstantiate = 1;
    public float fltNewInstantiateInterval = 5.0f;
    public Vector3 v3NewPositionOffset = Vector3.zero;

	// Use this for initialization
	void Start()
	{
        v3NextPosition = THISTRANSFORM.position + v3PositionOffset;
        createObject();
        this.fltTimeAtLastSpawn = Time.timeSinceLevelLoad;
    }//Start()


    private void Update()
	{
		if(this.fltInstantiateInterval !=0f)
		{
			// A new due time is drawn every frame, so the exact spawn moment moves around inside
			// the window instead of being fixed once.
			this.fltAppliedPercent = this.fltInstantiateInterval * this.fltRandomIntervalPercent;
			
			this.fltRandomizedTime = 
				Random.Range(
					this.fltTimeAtLastSpawn + this.fltInstantiateInterval,
					this.fltTimeAtLastSpawn + this.fltInstantiateInterval + this.fltAppliedPercent
				);
			
			// The last-spawn time resets even when createObject's checks refuse, so a blocked
			// attempt waits a whole interval again.
			if(this.fltRandomizedTime < Time.timeSinceLevelLoad)
			{
				createObject();
                this.fltTimeAtLastSpawn = Time.timeSinceLevelLoad;
            }
		}
		else if(THISTRANSFORM.position.z < v3NextPosition.z)
		{
			// Distance mode applies when the interval is zero: an attempt fires each time z drops
			// below the threshold, and createObject moves the threshold on.
			createObject();
		}//IF
    }//Update()
 
 
	private void createObject()
	{
        // A cap of 0 means no limit on how many copies are spawned.
        if (getPositionClear() &&
            ((this.intObjectCount < this.intMaxToInstantiate) || (this.intMaxToInstantiate == 0)))
        {
            int intAdjRandomChance = 0;
            if (this.bolUseSpawnFrequencyModifier)
            {
                // Scales the chance by the global spawn frequency and truncates: 50 * 1.5 gives
                // 75.
                intAdjRandomChance = (int)(
                    this.intRandomChance *
                        clsGlobalsGameplay.INST.getSpawnFrequency()
                );
            } else
            {
                intAdjRandomChance = this.intRandomChance;
            }

            // Integer Range(1, 100) yields 1 to 99, so a chance of 50 passes on rolls 1 to 49,
            // which is 49 in 99.
            if (Random.Range(1, 100) < intAdjRandomChance)
            {
                this.intObjectCount++;

                GameObject goTile;
                // With no step offset, copies appear at the spawner itself; otherwise they appear
                // at the threshold point, which keeps moving.
                if (this.v3InstantiateOffset == Vector3.zero)
                {
                    goTile = Instantiate(
                            gobjObjectPrefabs[0],
                            THISTRANSFORM.position,
                            Quaternion.Euler(0f, this.fltPrefabYRotation, 0f)
                        );
                } else
                {
                    goTile = Instantiate(
                            gobjObjectPrefabs[0],
                            v3NextPosition,
                            Quaternion.Euler(0f, this.fltPrefabYRotation, 0f)
                        );
                }
                Destroy(
                    goTile,
                    this.fltLifeSpan
                );

                if (this.bolIsInstantiator)
                {
                    setNewInstantiator(goTile);
                }// IF is instantiator
            }//IF random chance
        }//IF
        // Runs after every attempt, spawned or not, so the threshold keeps stepping even when the
        // attempt is blocked.
        setNextPosition();
    }//createObject()


    /// <summary>
    /// Copies this spawner's New-prefixed settings onto the spawned object's clsInstantiateObject,
    /// which must exist; this runs straight after Instantiate, before the new object's Start reads
    /// those settings.
    /// </summary>
    public void setNewInstantiator(GameObject goCreatedInstantiator)
    {
        clsInstantiateObject ioNewInst =
            goCreatedInstantiator.GetComponent<clsInstantiateObject>();

        ioNewInst.fltPrefabYRotation = this.fltNewPrefabYRotation;
        ioNewInst.fltLifeSpan = this.fltNewLifeSpan;
        ioNewInst.intMaxToInstantiate = this.intNewMaxToInstantiate;
        ioNewInst.fltInstantiateInterval = this.fltNewInstantiateInterval;
        ioNewInst.v3PositionOffset = this.v3NewPositionOffset;
    }//setNewInstantiator()


    private void setNextPosition()
    {
        this.v3NextPosition = this.v3NextPosition + this.v3InstantiateOffset;
    }//setNextPosition();


    private bool getPositionClear()
    {
        // True when no collider in the layer mask overlaps a sphere around this transform; the
        // sphere is centred on the spawner, not on the spawn point.
        return (!Physics.CheckSphere(
            this.THISTRANSFORM.position,
            this.fltCheckSpereRadius,
            1024
        ));
    }//getPositionClear()


    /// <summary>
    /// This will draw a cube to show where the spawner sits and a sphere for the clearance check.
    /// </summary>
    void OnDrawGizmos()
    {
        //DrawCube
        Gizmos.color = new Vector4(1f, 1f, 0f, 0.3f);
        Gizmos.DrawCube(this.THISTRANSFORM.position, new Vector3(32f, 32f, 32f));

        //DrawSphere
        Gizmos.color = new Vector4(1f, 0f, 0f, 0.3f);
        Gizmos.DrawSphere(this.THISTRANSFORM.position, this.fltCheckSpereRadius);
    }//OnDrawGizmos()
 
}//CLASS
