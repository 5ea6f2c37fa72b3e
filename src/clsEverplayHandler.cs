/*
 * Wires up the highlight-reel screen buttons: the video button is disabled when no reel was made,
 * and button presses go to the shared globals.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsEverplayHandler : MonoBehaviour {

	[SerializeField]
	private Button btnShowVideo;
	[SerializeField]
	private Text txtShowVideo;


	public void Start () {

		if(!clsGlobalsEveryPlay.INST.bolHighlightReelCreated){
			btnShowVideo.interactable = false;
            txtShowVideo.text = "you have no Highlights this Round";
		}
	}

	public void setLoadLevel () {

		// Looks the scene object up by name on every press, so "EncouragementScripts" must exist
		// and carry a clsShowAd component.
		GameObject.Find("EncouragementScripts").GetComponent<clsShowAd>().setLoadNextLevel();
	}

	public void setShowVideo () {
		
		clsGlobalsEveryPlay.INST.setPlayVideo();
	}
}
