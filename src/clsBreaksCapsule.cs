/*
 * Turns this trigger into a brake switch for one wheel capsule: while a collider tagged with
 * strTag is inside, brakes are requested on every physics step, and an exit releases them.
 */
using UnityEngine;

public class clsBreaksCapsule : MonoBehaviour
{
    //
    //  slow all objects using the wheel capsule in mode 3 to mode 2
    //

    [SerializeField]
    private clsWheelCapsule carWheelCapsule;
    [SerializeField]
    private string strTag = "Automobile";

    private void OnTriggerEnter(Collider other)
    {
        // The tag checked is the one on the collider's own object, not on its rigidbody's root.
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            carWheelCapsule.setApplyBreaks(true);
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            carWheelCapsule.setApplyBreaks(true);
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            carWheelCapsule.setApplyBreaks(false);
    }
}
