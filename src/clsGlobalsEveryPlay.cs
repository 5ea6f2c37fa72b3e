using UnityEngine;

/// <summary>
/// Whether the round kept a highlight; kept for the score screen like clsGlobalsPlayer.
/// </summary>
public class clsGlobalsEveryPlay : MonoBehaviour
{
    public static clsGlobalsEveryPlay INST;
    public bool bolHighlightReelCreated = false;

    private void Awake()
    {
        if (INST)
        {
            Destroy(INST.gameObject);
        }
        INST = this;
        DontDestroyOnLoad(gameObject);
    }//Awake()


    public void setPlayVideo()
    {
        Services.Replay.PlayLastRecording();
    }//setPlayVideo()
}//CLASS
