/*
 * Each time this object is enabled, disables a clsPlaySound and enables it again fltDelay seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class clsDelayPlaySound : MonoBehaviour
{
    public float fltDelay = 1.0f;
    public clsPlaySound psSound;

    private void OnEnable() {
        psSound.enabled = false;
        StartCoroutine(DelayedEnable( fltDelay ));
    }

    private IEnumerator DelayedEnable(float fltWaitTime) {
        yield return new WaitForSeconds(fltWaitTime);
        // Enabling it runs clsPlaySound.OnEnable, which plays its clip.
        psSound.enabled = true;
    }
}//CLASS
