using UnityEngine;

public class clsSpawnOnDestroySimple : MonoBehaviour
{
    //this script is to be added to a object that is to be spawned once
    //the objects that this script is added to gets destroyed

    //script properties
    public Transform THISTRANSFORM;
    public Transform onDestroyPrefab;

    //if an gameobject is disabled (how and when unity does gameobject destroy)
    //on object load from the save state, this object will not be spawn a second copy
    private void OnDisable()
    {
        // No spawn during shutdown, otherwise quitting would instantiate the prefab.
        if (!clsGlobalsGameState.INST.getShuttingDown())
        {
        //spawn new object for user-specified object (like the partial access card)
        Instantiate(onDestroyPrefab, THISTRANSFORM.position, Quaternion.identity);
        }
    }

    //figure the position of this objects transform
    private void OnDrawGizmos()
    {
        // Runs in the editor so the reference is filled without manual assignment.
        THISTRANSFORM = transform;
    }
}
