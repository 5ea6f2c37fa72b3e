using UnityEngine;

public class clsEveryplayRecord : MonoBehaviour
{
    private void Start()
    {
        Services.Replay.StartRecording();
    }//Start()


    /// <summary>
    /// Stops the recording and keeps it as the round's highlight.
    /// </summary>
    public void setPlayRecording()
    {
        Services.Replay.StopRecording();
        clsGlobalsEveryPlay.INST.bolHighlightReelCreated = true;
    }//setPlayRecording()
}//CLASS
