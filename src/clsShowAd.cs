/*
 * Puts an ad in front of the move to the next level. If clsAdMngr has an ad ready, the current
 * screen is hidden and the ad is shown; otherwise the next scene loads.
 */
using UnityEngine;

public class clsShowAd : MonoBehaviour {
	
	[SerializeField]
	private GameObject goCurrent;
	[SerializeField]
	private GameObject goAdvertising;
	
	private bool bolPlayerTapped;
	[SerializeField]
	private float fltPauseTime = 0.5f;
	
	// Use this for initialization
	void Start () {
		
		bolPlayerTapped = false;
		goCurrent.SetActive(true);
		if(goAdvertising){goAdvertising.SetActive(false);}
		// Turns the relative pause into an absolute time measured from level load.
		fltPauseTime+=Time.timeSinceLevelLoad;
		
		clsAdMngr.AD.intRoundsPlayed++; //** YOU AT LEAST SEE A TOP SCREEN//
	}

	public void setLoadNextLevel () {
	
		if(!SetDisplayAd()){clsGlobalsGameState.INST.setLoadNextScene();}
	}

	public bool SetDisplayAd () {

		bool bolShowingAd = clsAdMngr.AD.GetAdReady();

		if(bolShowingAd){
			
			goCurrent.SetActive(false);

			// Returns the result of ShowAd, so a show that fails also makes setLoadNextLevel load
			// the next scene.
			return clsAdMngr.AD.ShowAd();
		}
		return bolShowingAd;
	}

	private bool CheckForTap () {
		
		if(!bolPlayerTapped){
			if(fltPauseTime < Time.timeSinceLevelLoad){bolPlayerTapped = true;}
			bolPlayerTapped &= (Input.touchCount > 0 || Input.GetMouseButtonDown(0));
			return bolPlayerTapped;
		}
		return bolPlayerTapped;
	}
}
