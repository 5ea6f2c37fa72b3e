/*
 * On first contact or continued contact, spawns a copy of toSpawn at the first contact point,
 * turned so its up axis follows the contact normal, then destroys this object.
 */
using UnityEngine;


public class clsSpawnOnCollision : MonoBehaviour {
    public Transform toSpawn;
	private Quaternion qContactRotation;
    private Vector3 v3ContactPosition;


    public void OnCollisionEnter(Collision collision)
	{
		// With no spawn target the collision is ignored and the object survives.
		if (!toSpawn)
		{
			return;
		}
		
	    this.getObjectRotation(collision);
	    
	    Instantiate(toSpawn, v3ContactPosition, qContactRotation);
	    
		Destroy(gameObject);
	}


    public void OnCollisionStay(Collision collision)
    {
        if (!toSpawn)
        {
            return;
        }

        this.getObjectRotation(collision);

        Instantiate(toSpawn, v3ContactPosition, qContactRotation);

        Destroy(gameObject);
    }


    private void getObjectRotation(Collision collision)
    {
        // Rotates world up onto the contact normal, so a normal pointing straight up gives no
        // rotation.
        this.qContactRotation = Quaternion.FromToRotation(
            Vector3.up,
            collision.contacts[0].normal
        );

        this.v3ContactPosition = collision.contacts[0].point;
    }
    
}
