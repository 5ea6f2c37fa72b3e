/*
 * Fills the score screen at start with the current score and one stat per text field, matched by
 * array index.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsScoreBreakdown : MonoBehaviour {
	
	public Text txtCurrentScore;
	public Text[] txtStats;

	// Use this for initialization
	void Start () {
		
		txtCurrentScore.text = clsGlobalsPlayer.INST.getScore().ToString();
		for (int i = 0; i < txtStats.Length; i++) {
			txtStats[i].text = clsGlobalsStats.INST.intGetObject(i).ToString();
		}
	}
}
