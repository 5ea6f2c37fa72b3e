using UnityEngine;

public class clsGlobalsCamera : MonoBehaviour
{
    public static clsGlobalsCamera INST;
    public AudioSource asAudioSource;
    public Transform tfrmPlayer;
    private string strKeySound = "sound";

    private void Awake()
    {
        INST = this;
    }//Awake()


    private void Start()
    {
        // Applied here, after the pools' Awake has switched the source off and on again.
        if (PlayerPrefs.HasKey(strKeySound))
        {
            asAudioSource.enabled = (PlayerPrefs.GetInt(strKeySound) == 1);
        }
    }//Start()


    public void setMutePref(bool bolSoundOn)
    {
        asAudioSource.enabled = bolSoundOn;
        PlayerPrefs.SetInt(strKeySound, bolSoundOn ? 1 : 0);
        PlayerPrefs.Save();
    }//setMutePref()
}//CLASS
