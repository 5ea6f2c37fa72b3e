/*
 * Decides once at Start whether to fetch a new cube mesh from clsGlobalsMeshes on every request or
 * to keep the single mesh it fetches now.
 */
using UnityEngine;


public class clsRandomBlockColor : MonoBehaviour
{
    private Mesh mshMeshAssigned = null;
    private bool bolRandomColor = false;
    public int intRandomChance = 1;

    private void Start()
    {
        // Range(1, 101) gives 1 to 100, so a chance of 1 never passes and 2 passes 1 time in 100.
        if (Random.Range(1, 101) < intRandomChance)
        {
            bolRandomColor = true;
        }
        else
        {
            mshMeshAssigned = clsGlobalsMeshes.getCubeMesh();
        }
    }//Start()

    public Mesh getMshMeshAssigned()
    {
        if (bolRandomColor)
        {
            return clsGlobalsMeshes.getCubeMesh();
        }
        return mshMeshAssigned;
    }
}
