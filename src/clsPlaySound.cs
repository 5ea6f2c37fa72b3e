/*
 * Plays its clip once, at the set volume, through the global camera's audio source each time the
 * object is enabled.
 */
using UnityEngine;

public class clsPlaySound : MonoBehaviour
{
    public AudioClip acSoundEffect;
    public float fltVolume = 1.0f;


	void OnEnable ()
	{
        clsGlobalsCamera.INST.asAudioSource.PlayOneShot(acSoundEffect, fltVolume);
    }//OnEnable()
	
}//CLASS
