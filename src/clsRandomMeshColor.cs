/*
 * Replaces this object's mesh at Start with one fetched from clsGlobalsMeshes, chosen by
 * intMeshType.
 */
using UnityEngine;


public class clsRandomMeshColor : MonoBehaviour
{
    public int intMeshType = 3;

    private void Start()
    {
        // 1 truck cab, 2 trailer, 3 car (the default), 4 pickup, 5 cube; any other value leaves
        // the existing mesh in place.
        switch (intMeshType)
        {
            case 1:
                // Each case needs a MeshFilter on this same object.
                gameObject.GetComponent<MeshFilter>().mesh = 
                    clsGlobalsMeshes.getTruckCabMesh();
                break;
            case 2:
                gameObject.GetComponent<MeshFilter>().mesh = 
                    clsGlobalsMeshes.getTruckTrailerMesh();
                break;
            case 3:
                gameObject.GetComponent<MeshFilter>().mesh = 
                    clsGlobalsMeshes.getCarMesh();
                break;
            case 4:
                gameObject.GetComponent<MeshFilter>().mesh = 
                    clsGlobalsMeshes.getPickUpMesh();
                break;
            case 5:
                gameObject.GetComponent<MeshFilter>().mesh = 
                    clsGlobalsMeshes.getCubeMesh();
                break;
            default:
                break;
        }
            
    }//Start()
}
