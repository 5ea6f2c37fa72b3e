using UnityEngine;

public class clsGlobalsGameState : MonoBehaviour
{
    public static clsGlobalsGameState INST;
    public string strNextScene = "04 - Score";
    private bool bolShuttingDown = false;

    private void Awake()
    {
        INST = this;
    }//Awake()


    public bool getShuttingDown()
    {
        return bolShuttingDown;
    }//getShuttingDown()


    public void setShuttingDownTrue()
    {
        // Every OnDisable spawner checks this flag, so nothing spawns while the scene closes.
        bolShuttingDown = true;
    }//setShuttingDownTrue()


    public void setShutDown(string strScene)
    {
        setShuttingDownTrue();
        Application.LoadLevel(strScene);
    }//setShutDown()


    public void setLoadNextScene()
    {
        setShutDown(strNextScene);
    }//setLoadNextScene()


    public void SetQuitGame()
    {
        setShuttingDownTrue();
        Application.Quit();
    }//SetQuitGame()
}//CLASS
