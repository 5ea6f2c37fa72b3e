/*
 * Keeps a clsInstantiateObject disabled for fltDelay seconds after this object wakes, then enables
 * it so its spawning starts late.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class clsDelayInstantiation : MonoBehaviour
{
    public float fltDelay = 10.0f;
    public clsInstantiateObject ioInstantiator;

    private void Awake() {
        // Unity runs a disabled component's Start only once it is first enabled, so the
        // instantiator's first spawn waits too.
        ioInstantiator.enabled = false;
        StartCoroutine(DelayedEnable( fltDelay ));
    }

    private IEnumerator DelayedEnable(float fltWaitTime) {
        yield return new WaitForSeconds(fltWaitTime);
        ioInstantiator.enabled = true;
    }
}//CLASS
