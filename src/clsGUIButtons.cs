/*
 * Handlers for UI buttons. Reset first unpauses through gpPause when timeScale is below 1, then
 * asks the global game state to shut down toward "03 - RandomTop". Quit is forwarded to the global
 * game state.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsGUIButtons : MonoBehaviour
{
	[SerializeField]private clsGUIPause		gpPause;
	
	public void ResetButton()
	{
    	if (Time.timeScale < 1)
    	{
    		gpPause.TogglePause();
    	}
    	clsGlobalsGameState.INST.setShutDown("03 - RandomTop");
    }
    
    public void QuitButton()
	{
    	clsGlobalsGameState.INST.SetQuitGame();
	}
    
    public void TempButton()
	{
    }
}
