using UnityEngine;
using UnityEngine.UI;

public class clsGUIUpdate : MonoBehaviour
{	
	public 	Text 	txtScore;
	
	public float fltScaleFactor = 2;

	// Use this for initialization
	void Start ()
	{
		// The inspector value is replaced with the player's score text.
		txtScore = clsGlobalsPlayer.INST.txtPlayerScoreText;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Score updates stop once shutdown begins.
		if (!clsGlobalsGameState.INST.getShuttingDown())
		{
			UpdateScoreText();
		}
	}
	
	void UpdateScoreText()
	{
		txtScore.text = clsGlobalsPlayer.INST.getScore().ToString();
	}
}
