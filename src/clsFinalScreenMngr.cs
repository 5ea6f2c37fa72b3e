/*
 * Sets up the final score screen: it logs the visit, records the next scene and shows only
 * goScreens[0]. Pressing Escape quits.
 */
using UnityEngine;

public class clsFinalScreenMngr : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] goScreens;
	[SerializeField]
	private string strNextScene = "03 - RandomTop";


	// Use this for initialization
	void Start () {

		clsGlobalsServices.INST.SetGALog ("Screen Loaded", "Score");
		clsGlobalsGameState.INST.strNextScene = strNextScene;

		// The loop starts at 1 because index 0 is turned on right after it, so goScreens needs at
		// least one entry.
		for (int i = 1; i < goScreens.Length; i++) {
			goScreens[i].SetActive(false);
		}
		goScreens[0].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

		CheckForEscape();
	}

	void CheckForEscape(){
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			clsGlobalsGameState.INST.SetQuitGame();
		}
	}

}
