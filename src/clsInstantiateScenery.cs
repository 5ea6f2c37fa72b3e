using UnityEngine;

/// <summary>
/// Places one set piece per building call, offset from the given position and rotated like this
/// spawner.
/// </summary>
public class clsInstantiateScenery : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public GameObject gobjSetPiecePrefab;
    public float fltLifeSpan = 15.5f;
    public Vector3 v3PositionOffset = Vector3.zero;


    public void createSetPiece(Vector3 v3BuildingPosition)
    {
            v3BuildingPosition += v3PositionOffset;

            GameObject goSet = Instantiate(
                    this.gobjSetPiecePrefab,
                    v3BuildingPosition,
                    THISTRANSFORM.rotation
                );

            // Outlives the building by 1.5 s when the lifespans match: 15.5 s against 17 s.
            Destroy(
                goSet,
                this.fltLifeSpan + 1.5f
            );
    }//createSetPiece()


    /// <summary>
    /// This will draw a cube to show where the set piece spawner sits.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = new Vector4(0f, 0.5f, 0.5f, 0.3f);
        Gizmos.DrawCube(this.THISTRANSFORM.position, new Vector3(40f, 40f, 40f));
    }//OnDrawGizmos()
}//CLASS
