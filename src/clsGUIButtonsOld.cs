/*
 * Draws pause and quit buttons with immediate-mode OnGUI, sized from screen fractions in Start. A
 * timeScale below 1 marks the paused state: while paused, quit is drawn, and pause is drawn too
 * unless the game is shutting down. While running, only pause is drawn. TogglePause swaps between
 * the gameplay camera and the pause camera parent, and sets the screen sleep timeout to match.
 */
using UnityEngine;

public class clsGUIButtonsOld : MonoBehaviour
{	
	public 		GameObject	 	gobjGameplayCamera;
	public 		GameObject	 	gobjPauseCameraParent;
	
	public 		string 			sceneToLoad = "Random";

	public 		float 			fltButtonWidthPercent = 0.3f;
	public 		float 			fltButtonHeightPercent = 0.1f;
	public 		int				intFontSize = 16;
	
	private		int 			intButtonWidth;
	private		int				intButtonXMargin;
	private		int				intButtonHeight;
	private		int				intButtonYMargin;
	public		int				intButtonNumber;
	public		int				intTotalButtons = 3;
	
	private 	GUIStyle 		gstlButtonStyle;
	
	private 	bool			bolButtonStyleIsSet;
	
	private 	Font 			fntCustomFont;

	void Start()
	{
		intButtonWidth = (int)(Screen.width * fltButtonWidthPercent);
		// Equal gaps go around intTotalButtons buttons. For a 1080-wide screen at 0.3 each button
		// is 324 wide, and the margin is (1080 - 972) / 4 = 27, so button n starts at 27 + 351 *
		// n.
		intButtonXMargin = (Screen.width - intButtonWidth * intTotalButtons);
		intButtonXMargin /= intTotalButtons+1;

		intButtonHeight = (int)(Screen.height * fltButtonHeightPercent);
		intButtonYMargin = intButtonHeight/4;
		
		gobjPauseCameraParent.transform.eulerAngles = Vector3.zero;
		gobjPauseCameraParent.SetActive(false);
		gobjGameplayCamera.SetActive(true);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		fntCustomFont = (Font)Resources.Load("xArt/Font/visitor2",typeof(Font));

		// Integer division scales the font by whole steps of 240 pixels of width, so a 1080-wide
		// screen gives 16 * 4 = 64, and any width below 240 gives 0.
		intFontSize *= (Screen.width/240);
	}
	
	void OnGUI()
	{
		// GUI.skin can only be read inside OnGUI, so the style is built lazily on the first call
		// and then reused.
		if (!bolButtonStyleIsSet)
		{
			gstlButtonStyle = new GUIStyle(GUI.skin.button);
			gstlButtonStyle.fontSize = intFontSize;
			gstlButtonStyle.font = fntCustomFont;
			bolButtonStyleIsSet = true;
			
			gstlButtonStyle.padding = new RectOffset(0, 0, 0, 0);
		}
		
		if (Time.timeScale < 1)
    	{
    		if (!clsGlobalsGameState.INST.getShuttingDown())
    		{
    			PauseButton();
    		}
	    	QuitButton();
    	}
    	else
    	{
    		PauseButton();
    	}
	}
		
	private void PauseButton()
	{
		intButtonNumber = 0;
    	// The pause button sits in slot 0 of the top row.
    	if (GUI.Button(new Rect(intButtonXMargin + (intButtonWidth + intButtonXMargin) * intButtonNumber, intButtonYMargin, intButtonWidth, intButtonHeight), "PAUSE", gstlButtonStyle))
    	{
    		TogglePause();
    	}
	}
    
    private void TempButton()
	{
		intButtonNumber = 1;
    	if (GUI.Button(new Rect(intButtonXMargin + (intButtonWidth + intButtonXMargin) * intButtonNumber, intButtonYMargin + intButtonHeight + 5, intButtonWidth, intButtonHeight), "TEMP", gstlButtonStyle))
    	{
    		
    	}
    }

    private void ResetButton()
	{
		intButtonNumber = 4;
    	if (GUI.Button(new Rect(intButtonXMargin + (intButtonWidth + intButtonXMargin) * intButtonNumber, intButtonYMargin + intButtonHeight + 5, intButtonWidth, intButtonHeight), "RESET", gstlButtonStyle))
    	{
    		TogglePause();
    		
    		clsGlobalsGameState.INST.setShutDown("03 - RandomTop");
    	}
    }
    
    private void ChangeWeaponButton()
	{
		intButtonNumber = 4;
    	if (GUI.Button(new Rect(intButtonXMargin + (intButtonWidth + intButtonXMargin) * intButtonNumber, intButtonYMargin, intButtonWidth, intButtonHeight), "WEAPON", gstlButtonStyle))
    	{
    		gobjGameplayCamera.SendMessage("setSwitchSuperWeapon");
    	}
    }
    
    private void QuitButton()
	{
		intButtonNumber = 2;
    	// Quit uses slot 2 of the top row, so it never overlaps the pause button in slot 0.
    	if (GUI.Button(new Rect(intButtonXMargin + (intButtonWidth + intButtonXMargin) * intButtonNumber, intButtonYMargin, intButtonWidth, intButtonHeight), "QUIT", gstlButtonStyle))
    	{
    		clsGlobalsGameState.INST.SetQuitGame();
    	}
    }
    
    public void TogglePause() {
    	
    	// timeScale is the only pause flag. Resuming restores scale 1, resets the pause camera
    	// rotation and keeps the screen awake. Pausing freezes time and lets the system sleep
    	// setting apply again.
    	if (Time.timeScale < 1)
		{
			Time.timeScale = 1.0f;
			
			gobjPauseCameraParent.transform.eulerAngles = Vector3.zero;
			gobjPauseCameraParent.SetActive(false);
			gobjGameplayCamera.SetActive(true);
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
		{
			Time.timeScale = 0.0f;
			gobjGameplayCamera.SetActive(false);
			gobjPauseCameraParent.SetActive(true);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
    }
}
