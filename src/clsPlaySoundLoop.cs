/*
 * Plays a clip through the global camera's audio source at Start and again every fltLoopTime
 * seconds.
 */
using UnityEngine;

public class clsPlaySoundLoop : MonoBehaviour
{
    public AudioClip acSoundEffect;
    /// <summary>
    /// The default volume is 0, so the clip stays silent unless a volume is set.
    /// </summary>
    public float fltVolume = 0.0f;
    private float fltNextTimeToPlay = 0.0f;
    public float fltLoopTime = 2.0f;


	// Use this for initialization
	private void Start ()
	{
        clsGlobalsCamera.INST.asAudioSource.PlayOneShot(acSoundEffect, fltVolume);
        fltNextTimeToPlay = Time.timeSinceLevelLoad + fltLoopTime;
    }//Start()


    private void Update()
    {
        // The strict test plus rescheduling from the current time lets each gap run past
        // fltLoopTime by up to a frame.
        if(Time.timeSinceLevelLoad > fltNextTimeToPlay)
        {
            clsGlobalsCamera.INST.asAudioSource.PlayOneShot(acSoundEffect, fltVolume);
            fltNextTimeToPlay = Time.timeSinceLevelLoad + fltLoopTime;
        }
    }
	
}//CLASS
