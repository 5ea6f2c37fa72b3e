/*
 * Puts this object's rigidbody to sleep on load, then removes only this component.
 */
using UnityEngine;

public class clsStartAsleep : MonoBehaviour
{
    private void Awake()
    {
        GetComponent<Rigidbody>().Sleep();
        Destroy(this);
    }
}
