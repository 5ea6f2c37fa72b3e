/*
 * Shows the high score and the current score from the player globals; either text field may be
 * left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsScores : MonoBehaviour {

	public Text txtCurrentScore;
	public Text txtHighScore;

	// Use this for initialization
	void Start () {

		if(txtHighScore != null){txtHighScore.text = clsGlobalsPlayer.INST.getHighScore().ToString();}
		if(txtCurrentScore != null){  txtCurrentScore.text = clsGlobalsPlayer.INST.getScore().ToString(); }


	}

}
