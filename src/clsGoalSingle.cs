/*
 * Destroys any colliding object tagged strTagToDestroy, first sending it setGoOutWithABang(true)
 * through SendMessage.
 */
using UnityEngine;

public class clsGoalSingle : MonoBehaviour {

    public string strTagToDestroy = "NONE";	// Desired Objects

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == strTagToDestroy)
        {
            collision.collider.gameObject.SendMessage("setGoOutWithABang",true);
            Destroy(collision.collider.gameObject);
        }
    }
}
