using UnityEngine;


public class clsChangeMesh : MonoBehaviour
{
    public MeshFilter THISMESHFILTER;

    // Update is called once per frame
    void Update()
    {
        // Reassigned every frame, so the mesh follows whatever getCubeMesh returns at that moment.
        THISMESHFILTER.mesh = clsGlobalsMeshes.getCubeMesh();
    }
}
