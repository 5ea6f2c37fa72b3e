/*
 * Spawns a building each time this transform passes a z threshold that steps forward, and asks
 * each linked scenery spawner to place its set piece at the same spot.
 * clsFrameRate.getBuildingToSpawn picks the prefab, buildings are destroyed on a timer, and the
 * threshold moves by v3InstantiateOffset after every spawn.
 */
using UnityEngine;


public class clsInstantiateBuilding : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public GameObject[] gobjObjectPrefabs;
    public clsInstantiateScenery[] isScenery;
    private Vector3 v3BldgLocation;
    public float fltLifeSpan = 15.5f;
    public Vector3 v3InstantiateOffset = Vector3.zero;
    public Vector3 v3PositionOffset = Vector3.zero;
    private Vector3 v3NextPosition = Vector3.zero;

    private void Start()
    {
        // The offset is added here and again in createBuilding, so the first building sits at
        // position + 2 * v3PositionOffset.
        v3NextPosition = THISTRANSFORM.position + v3PositionOffset;
        createBuilding();
    }//Start()


    private void Update()
	{
        // Fires while z is below the threshold, at most one building per frame, and each spawn
        // moves the threshold by v3InstantiateOffset.
        if (THISTRANSFORM.position.z < v3NextPosition.z)
        {
            createBuilding();
        }//IF
    }//Update()
 
 
	private void createBuilding()
	{
        v3BldgLocation = v3NextPosition + v3PositionOffset;

        // The index returned by clsFrameRate must fall inside gobjObjectPrefabs.
        GameObject goTile = Instantiate(
                gobjObjectPrefabs[clsFrameRate.getBuildingToSpawn()],
                v3BldgLocation,
                Quaternion.identity
            );

        Destroy(
            goTile,
            this.fltLifeSpan
        );

        foreach (clsInstantiateScenery isSetPiece in this.isScenery)
        {
            isSetPiece.createSetPiece(v3BldgLocation);
        }

        setNextPosition();
    }//createBuilding()


    private void setNextPosition()
    {
        this.v3NextPosition = this.v3NextPosition + this.v3InstantiateOffset;
    }//setNextPosition();


    /// <summary>
    /// This will draw a cube to show where the spawner sits.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = new Vector4(1f, 1f, 0f, 0.3f);
        Gizmos.DrawCube(this.THISTRANSFORM.position, new Vector3(40f, 40f, 40f));
    }//OnDrawGizmos()
}//CLASS
