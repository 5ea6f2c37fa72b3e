using UnityEngine;

/// <summary>
/// Reports when the object has lost the ground, i.e. when a blast has thrown it.
/// </summary>
public class clsWheelSimple : MonoBehaviour
{
    public bool bolHitByExplosion = false;
    [SerializeField]
    private string strGroundTag = "Ground";

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.gameObject.tag == strGroundTag)
        {
            bolHitByExplosion = true;
        }
    }//OnCollisionExit()
}//CLASS
