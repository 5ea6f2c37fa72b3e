/*
 * Polls clsInput every frame. When a tap is flagged, it fires wpBomb along the input ray and then
 * sets the flag back to idle.
 */
using UnityEngine;

public class clsWeaponMngr : MonoBehaviour {
	
	public clsInput inptControler;
	public clsWeaponProjectile wpBomb;

	private int intTapWeapon=1;
	
	// Use this for initialization
	void Start () {
		inptControler.setV3InputType();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The idle value x = 500 gives sqrMagnitude 250000, so nothing runs; zero means a tap and
		// exactly 1 means a swipe.
		if(inptControler.getV3InputType().sqrMagnitude <= 1){
			
			if(inptControler.getV3InputType().sqrMagnitude == 0){setTapWeapon();}
			else if(inptControler.getV3InputType().sqrMagnitude == 1){setSwipeWeapon();}
		}
	}

	public void setCycleTapWeapon () {

		switch(intTapWeapon){
		case 1:
			print("HI");
			break;
		case 2:
			print("HI");
			break;
		}
	}

	void setTapWeapon () {

		wpBomb.setFireProjectile(inptControler.getRayInput ()) ;
		inptControler.setV3InputType ();
	}

	void setSwipeWeapon () {
		
		//CLOSE OUT INPUT ON BEING TOUCHED
		inptControler.setV3InputType();
	}
}
