/*
 * Pause controller for a uGUI pause button. It treats Time.timeScale below 1 as paused. Start puts
 * the scene in running mode, and each TogglePause call flips the button sprite and tint, the time
 * scale, the active camera, the screen sleep timeout and the pause panel together. Reset and quit
 * hand off to clsGlobalsGameState.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsGUIPause : MonoBehaviour
{
	[SerializeField]private GameObject 		goGameplayCamera;
	[SerializeField]private GameObject 		goPauseCameraParent;
	[SerializeField]private GameObject 		goPausePanel;
	
	[SerializeField]private Button	btnPauseButton;
	
	[SerializeField]private Sprite 	imgPause;
	[SerializeField]private Sprite 	imgPlay;

    void Start()
    {
		goPauseCameraParent.transform.eulerAngles = Vector3.zero;
		goPauseCameraParent.SetActive(false);
		goGameplayCamera.SetActive(true);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	/// <summary>
	/// Intended as the pause button's click target; it only toggles.
	/// </summary>
	public void PauseButton()
	{
    	TogglePause();
    }
    
    public void TempButton()
	{
    }
    
    public void ResetButton()
	{
    	// Time is unfrozen before the shutdown request, so the next scene does not start with
    	// timeScale 0.
    	if (Time.timeScale < 1)
    	{
    		TogglePause();
    	}
    	clsGlobalsGameState.INST.setShutDown("03 - RandomTop");
    }
    
    public void ChangeWeaponButton()
	{
    	// SendMessage reaches any component on the gameplay camera object that has a method with
    	// this name.
    	goGameplayCamera.SendMessage("setSwitchSuperWeapon");
    }
    
    public void QuitButton()
	{
    	clsGlobalsGameState.INST.SetQuitGame();
	}
    
    public void TogglePause()
    {
		if (Time.timeScale < 1)
		{
			// Both overrideSprite and sprite are set, so the icon shows the same image whichever
			// one the Image draws.
			btnPauseButton.image.overrideSprite = imgPause;
			btnPauseButton.image.sprite = imgPause;
			btnPauseButton.image.color = new Color32(0, 161, 254, 255);
			Time.timeScale = 1.0f;
			goPauseCameraParent.transform.eulerAngles = Vector3.zero;
			goPauseCameraParent.SetActive(false);
			goGameplayCamera.SetActive(true);
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			goPausePanel.SetActive(false);
		}
		else
		{
			btnPauseButton.image.overrideSprite = imgPlay;
			btnPauseButton.image.sprite = imgPlay;
			btnPauseButton.image.color = new Color32(255, 255, 255, 255);
			// A scale of 0 stops time-scaled updates and WaitForSeconds waits. OnGUI and button
			// clicks still run, so the panel can resume the game.
			Time.timeScale = 0.0f;
			goGameplayCamera.SetActive(false);
			goPauseCameraParent.SetActive(true);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			
			goPausePanel.SetActive(true);
		}
    }
}
