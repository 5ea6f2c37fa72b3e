/*
 * Tracks whether a tagged automobile is inside this trigger and reports the opposite, whether it
 * can fit, to the wheel capsule.
 */
using UnityEngine;

public class clsSqueeezeCapsule : MonoBehaviour
{
    //
    //  tell the wheel capsule whether the automobile can squeeze through
    //

    [SerializeField]
    private clsWheelCapsule carWheelCapsule;
    [SerializeField]
    private string strTag = "Automobile";

    bool bolCanFit = true;

    private void Awake()
    {
        bolCanFit = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            bolCanFit = false;
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            bolCanFit = false;
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == strTag)
            bolCanFit = true;
    }
    private void Update()
    {
        // Sent every frame, not only on trigger events, so the capsule receives the current state
        // each frame.
        carWheelCapsule.setSqueezeThrough(bolCanFit);
    }
}
