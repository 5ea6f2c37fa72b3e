/*
 * Wakes the rigidbody every frame, so physics cannot leave it asleep.
 */
using UnityEngine;

public class clsStayAwake : MonoBehaviour {
    void Update ()
    {
        GetComponent<Rigidbody>().WakeUp();
    }
}
