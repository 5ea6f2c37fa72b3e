/*
 * Shows a pooled detail object over this transform while it overlaps a trigger tagged strLODTag,
 * and gives it back to the pool on exit or disable. On enter it asks pool group IDX to spawn a
 * detail, stores that detail's index by ref and can hide a child while the detail shows. Update
 * keeps the detail on this transform, and a shutdown flag set on quit skips the recycling while
 * the application closes.
 */
using UnityEngine;


public class clsLOD : MonoBehaviour
{
    public GameObject THISGAMEOBJECT = null;
    public Transform THISTRANSFORM = null;
    [SerializeField]
    private GameObject goChildGameObject = null;
    [SerializeField]
    private int IDX = 0;
    [SerializeField]
    private string strLODTag = "LOD";
    [SerializeField]
    private Vector3 v3Scale = Vector3.one;
    [SerializeField]
    private bool bolAddedDetails = false;
    [SerializeField]
    private bool bolReplaceChild = false;
    /// <summary>
    /// Index into the pool group, filled by setSpawnPooled and used for every later move and
    /// recycle call.
    /// </summary>
    private uint uintShellPoolIndex = 0;


    private void
        OnTriggerEnter(
            Collider other
        )
    {
        // A second LOD collider entering while a detail shows leaves that detail in place.
        if ((!bolAddedDetails) &&
            (other.tag == strLODTag))
        {
            // Spawning can report failure, and then the flag stays false so a later enter can try
            // again.
            bolAddedDetails =
                clsPooledDetails.POOL.getGroup(
                    IDX
                ).setSpawnPooled(
                    THISTRANSFORM,
                    v3Scale,
                    ref uintShellPoolIndex
                );
            if (bolAddedDetails)
            {
                // Aligns the detail at once instead of waiting for the next Update.
                clsPooledDetails.POOL.getGroup(
                   IDX
                ).setTransformPoint(
                   THISTRANSFORM,
                   uintShellPoolIndex
                );
                if (bolReplaceChild)
                {
                    goChildGameObject.SetActive(false);
                }
            }//IF
        }
    }//OnTriggerEnter()


    private void
        OnTriggerExit(
            Collider other
        )
    {
        if ((bolAddedDetails) &&
            (other.tag == strLODTag))
        {
            if (bolReplaceChild)
            {
                goChildGameObject.SetActive(true);
            }
            // Recycles the detail by the index stored on enter, then clears the flag so a later
            // enter can spawn again.
            clsPooledDetails.POOL.getGroup(
                IDX
            ).setRecyclePooled(
                uintShellPoolIndex
            );
            bolAddedDetails = false;
        }
    }//OnTriggerExit()

 
	private void Update()
	{
        if (bolAddedDetails)
        {
            clsPooledDetails.POOL.getGroup(
            IDX
            ).setTransformPoint(
            THISTRANSFORM,
            uintShellPoolIndex
            );
        }
    }//Update();


    private void OnDisable()
    {
        // Skipped once the quit flag is set, so pooling is left alone while the application
        // closes.
        if (!clsGlobalsGameState.INST.getShuttingDown())
        {
            if (bolAddedDetails)
            {
                if (bolReplaceChild)
                {
                    goChildGameObject.SetActive(true);
                }
                // This call passes 0f ahead of the index, unlike the call in the exit path.
                clsPooledDetails.POOL.getGroup(
                    IDX
                ).setRecyclePooled(
                    0f,
                    uintShellPoolIndex
                );
            }
            // Cleared even when no detail was showing, so the object starts clean when it is
            // enabled again.
            bolAddedDetails = false;
        }//IF:Shutdown
    }//OnDisable()


    private void OnApplicationQuit()
    {
        clsGlobalsGameState.INST.setShuttingDownTrue();
    }

}//CLASS:clsLOD
