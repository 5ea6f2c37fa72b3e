using UnityEngine;
using System.Collections;

public class clsBombInventory : MonoBehaviour {
    
    //
    //  this moves the bomb object from world to inventory
    //  adds the bomb inventory to the turbine system
    //

    public MeshRenderer THISMESHRENDERER;
    public clsWeaponProjectile wpAmmoReset;
    public Transform toSpawn;

    private Quaternion qContactRotation;
    private Vector3 v3ContactPosition;


    //hide until delay passes
    public float fltTimeToDelayShadow = 2.0f;


    public void Start()
    {
        // The renderer must start disabled in the scene for the delay to hide anything.
        StartCoroutine(delayedShadows());
    }

    //hide renderer until collider is ready
    IEnumerator delayedShadows()
    {
        yield return new WaitForSeconds(fltTimeToDelayShadow);

        THISMESHRENDERER.enabled = true;
    }

    public void OnCollisionEnter(Collision collision) {
        // Enter and Stay both destroy, so a collision already in progress on the first frame still
        // counts.
        DestroyObject(collision);
    }

    public void OnCollisionStay(Collision collision)
    {
        DestroyObject(collision);
    }

    private void DestroyObject(Collision collision) {
        // Contact data must be read before Instantiate uses it.
        getObjectRotation(collision);
        Instantiate(toSpawn, v3ContactPosition, qContactRotation);
        // OnDisable, run by this Destroy, returns the ammo.
        Destroy(gameObject);
    }

    private void getObjectRotation(Collision collision) {
        //adjust collision volume to be flat to the ground
        qContactRotation = Quaternion.FromToRotation(Vector3.up, collision.contacts[0].normal);
        v3ContactPosition = collision.contacts[0].point;
    }

    private void OnDisable()
    {
        // Runs on any disable outside shutdown, including the Destroy above.
        if (!clsGlobalsGameState.INST.getShuttingDown())
        {
            //fail safe in the event the inventory bomb disaspears
            wpAmmoReset.SetAddBullet();
        }
    }
}
