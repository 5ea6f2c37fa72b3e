/*
 * Spawns a randomly chosen prefab at this transform on a fixed-interval timer that is checked
 * every physics step, with an optional cap and a chance roll scaled by the global spawn frequency.
 * The first attempt waits fltInitialInstantiation seconds, and each copy is destroyed after
 * fltLifeSpan.
 */
using UnityEngine;


public class clsInstantiateSimple : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public GameObject[] gobjObjectPrefabs;
    public float fltPrefabYRotation = 0f;
    public int intMaxToInstantiate = 0;
    public float fltInstantiateInterval = 0f;
    public float fltInitialInstantiation = 0f;
    public float fltLifeSpan = 15.5f;
    public int intChanceToSpawn = 33;
    private float fltTimeOfNextSpawn = 0.0f;
    private int intObjectCount = 0;

    private void Start()
    {
        // With a delay of zero or more, the due time is not before now, so the strict test in
        // Start's own call fails and the first spawn comes from FixedUpdate.
        this.fltTimeOfNextSpawn = Time.timeSinceLevelLoad + this.fltInitialInstantiation;
        createObject();
    }//Start()


    private void FixedUpdate()
    {
        createObject();
    }//FixedUpdate()


    private void createObject()
    {
        if (this.fltTimeOfNextSpawn < Time.timeSinceLevelLoad)
        {
            if ((this.intObjectCount < this.intMaxToInstantiate) || (this.intMaxToInstantiate == 0))
            {
                // The timer restarts before the roll, so a failed roll still costs a whole
                // interval.
                setNextSpawnTime();
                if (getChanceToSpawn())
                {
                    this.intObjectCount++;
                    GameObject go = Instantiate(
                            gobjObjectPrefabs[
                                getCoinToss()
                            ],
                            THISTRANSFORM.position,
                            Quaternion.Euler(0f, this.fltPrefabYRotation, 0f)
                        );

                    Destroy(
                        go,
                        this.fltLifeSpan
                    );
                }//IF
            } // IF Max To Instantiate
        }//IF
    }//createObject()

    
    private bool getChanceToSpawn()
    {
        // Rolls 1 to 99 against chance times spawn frequency: 33 at frequency 1 passes on rolls 1
        // to 32.
        return (
            Random.Range(1, 100) < (this.intChanceToSpawn * clsGlobalsGameplay.INST.getSpawnFrequency())
        );
    }//getChanceToSpawn()

    private int getCoinToss()
    {
        // Integer Range leaves out the upper bound, so any index from 0 to Length - 1 can be
        // picked.
        return Random.Range(0, this.gobjObjectPrefabs.Length);
    }//getCoinToss()


    private void setNextSpawnTime()
    {
        this.fltTimeOfNextSpawn = Time.timeSinceLevelLoad + this.fltInstantiateInterval;
    }//setNextSpawnTime()


    /// <summary>
    /// This will draw a cube to show where the spawner sits.
    /// </summary>
    void OnDrawGizmos()
    {
        //DrawCube
        Gizmos.color = new Vector4(1f, 1f, 0f, 0.3f);
        Gizmos.DrawCube(this.THISTRANSFORM.position, new Vector3(32f, 32f, 32f));
    }//OnDrawGizmos()

}//CLASS
