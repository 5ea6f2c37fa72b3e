/*
 * Steps through the goTutorials screens. After half of fltPauseTime the touch prompt appears, and
 * from then on each finished or canceled touch, or each mouse click, hides the current screen and
 * shows the next. After the last screen strNextScene loads. Start also shows the stored high
 * score, and Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class clsTutorial : MonoBehaviour
{
	public 		string 		strNextScene;
	public 		GameObject[] goTutorials;
	public 		Text 		txtTouchToStart;
	public 		Text 		txtHighScore;
	public 		float		fltPauseTime;
	
	private 	int	  		intCurrentTutorial;
	public		int			intHighscore;
	private		string		strKeyHighScore = "highscore";

	// Use this for initialization
	void Start ()
	{
		intCurrentTutorial = 0;
		
		txtTouchToStart.enabled = false;
		goTutorials[0].SetActive(true);
		StartCoroutine(WaitToStartTutorial(fltPauseTime/2));
		
		// Without a stored key, intHighscore keeps its inspector value.
		if (PlayerPrefs.HasKey (strKeyHighScore))
		{
			intHighscore = PlayerPrefs.GetInt (strKeyHighScore);
		}
		
		txtHighScore.text = intHighscore.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Input is ignored until WaitToStartTutorial enables the prompt, so early taps do not skip
		// screens.
		if (Input.touchCount > 0 && txtTouchToStart.enabled)
		{
	   		// Acting on touch release means one tap advances only one screen.
	   		if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
	   		{
				SetNextTutorial();
			}
		}
		else if (Input.GetMouseButtonDown(0) && txtTouchToStart.enabled)
		{
			SetNextTutorial();
		}
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			print ("SD");
			Application.Quit();
		}
	}
	
	private void SetNextTutorial()
	{
		goTutorials[intCurrentTutorial].SetActive(false);
		
		intCurrentTutorial++;
		
		// After the last screen strNextScene loads. The index then equals the length, so no
		// screen is re-shown.
		if (intCurrentTutorial == goTutorials.Length)
		{
			Application.LoadLevel(strNextScene);
		}
		else
		{
			goTutorials[intCurrentTutorial].SetActive(true);
		}
	}
	
	private IEnumerator WaitToStartTutorial (float fltWait){
    	yield return new WaitForSeconds(fltWait);
 		txtTouchToStart.enabled = true;
    }
}
