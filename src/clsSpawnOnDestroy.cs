using UnityEngine;

public class clsSpawnOnDestroy : MonoBehaviour
{
    //this script is to be added to a object that is to be spawned once
    //the objects that this script is added to gets destroyed

    //script properties
    public Transform THISTRANSFORM;
    public int intPosX;
    public int intPosY;
    public int intPosZ;
    public Transform onDestroyPrefab;

    [SerializeField]
    private clsDestructionTracking dtDestroyedType;
    public float fltCollisionSphereSize = 10.0f;
    public bool bolGoOutWithABang = true;



    //if an gameobject is disabled (how and when unity does gameobject destroy)
    //on object load from the save state, this object will not be spawn a second copy
    private void OnDisable()
    {
        // Skipped while the game is shutting down, so quitting does not spawn replacements into a
        // closing scene.
        if (!clsGlobalsGameState.INST.getShuttingDown())
        {

        // Any collider on layer 15 within the sphere radius cancels the spawn; the flag stays
        // false afterwards, so later disables also skip.
        if (Physics.CheckSphere(THISTRANSFORM.position, fltCollisionSphereSize, 1 << 15))
        {
            setGoOutWithABang(false);
        }

        if (bolGoOutWithABang == true)
        {
                //spawn new user-specified object (like the partial access card)
                Vector3 v3NewPosition = new Vector3(THISTRANSFORM.position.x + intPosX, THISTRANSFORM.position.y + intPosY, THISTRANSFORM.position.z + intPosZ);
                Instantiate(onDestroyPrefab, v3NewPosition, Quaternion.identity);

                // The tracker is optional; the spawn still happens without one.
                if (dtDestroyedType != null)
                {
                    dtDestroyedType.setImDestroyed();
                }

            }

        }
    }

    public void setGoOutWithABang(bool bolSwitch)
    {
        bolGoOutWithABang = bolSwitch;
    }
}
