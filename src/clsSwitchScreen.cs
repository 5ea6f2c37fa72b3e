/*
 * Swaps goCurrent for goNext on the first touch or click after fltPauseTime seconds. The
 * directions text appears once the pause is over.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsSwitchScreen : MonoBehaviour {

	[SerializeField]
	private GameObject goCurrent;
	[SerializeField]
	private GameObject goNext;

	[SerializeField]
	private Text txtDirections;
	public float fltPauseTime = 2;

	// Use this for initialization
	void Start () {
		
		fltPauseTime+=Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(CheckForTap()){	goNext.SetActive(true); goCurrent.SetActive(false);}
	}

	private bool CheckForTap () {

		bool bolPlayerTapped = false;

		if(fltPauseTime < Time.timeSinceLevelLoad){

			txtDirections.enabled = true;
			bolPlayerTapped = true;
		}

		// Any touch counts, not only a new one, so a finger that is already held down switches the
		// screen as soon as the pause ends.
		bolPlayerTapped &= (Input.touchCount > 0 || Input.GetMouseButtonDown(0));
		return bolPlayerTapped;
	}
}
