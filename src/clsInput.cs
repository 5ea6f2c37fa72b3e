/*
 * Turns touch and mouse input into a defensive-laser shot, a tap or a swipe. On a press, the ray
 * is first offered to cblDefensiveLaser; if the laser does not take it, the press point is stored
 * as the swipe start. On release, a long enough drag aims a super attack, and a shorter one
 * rebuilds rayInput from the release point.
 */
using UnityEngine;

public class clsInput : MonoBehaviour {
	
	public clsBulletLaser cblDefensiveLaser;
	public clsWeaponSwipe THISWEAPONSWIPE;
	private Vector3 v3StartPos;
	private Vector2 v2EndPos;
	/// <summary>
	/// Works as a flag that clsWeaponMngr polls. Idle has x = 500 (sqrMagnitude 250000), and
	/// setFingerTap sets it to zero to report a tap.
	/// </summary>
	private Vector3 v3InputType;
	private Ray rayInput;

	private bool bolMousePressed;
	public float fltMinSwipeDist = 0.5f;

	// Use this for initialization
	void Start () {
		setV3InputType();
		bolMousePressed = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Mouse handling runs only in frames where FingerTouch reports no swipe.
		if(!FingerTouch ()){MousePress();}
	}
	bool FingerTouch () {

		bool bolSwiped = false;

		if(Input.touchCount > 0){
			
			if(Input.GetTouch(0).phase == TouchPhase.Began){

			    Ray rayClicked = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				if(!cblDefensiveLaser.DefensiveLaser(rayClicked)){
					
					// Screen pixels are stored as (x, 0, y), so the point can serve as the ray
					// origin and be compared with the release point later.
					v3StartPos = new Vector3(Input.GetTouch(0).position.x, 0f, Input.GetTouch(0).position.y);
					rayInput.origin = v3StartPos;
					return bolSwiped;
				}

				return bolSwiped;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
				v2EndPos = Input.GetTouch(0).position;
				if(getIfPlayerSwiped()){
					
					setScreenSwipe (new Vector3(Input.GetTouch(0).position.x, 0f, Input.GetTouch(0).position.y));
					bolSwiped = true;
				}
				else{rayInput = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);}
			}	
		}

		return bolSwiped;
	}

	public Vector3 getV3InputType () {return v3InputType;}

	void setFingerTap () {
		v3InputType = Vector3.zero;
	}

	void setScreenSwipe (Vector3 v3EndOfSwipe) {
		
		// The direction points from the release point back toward the start, which is opposite to
		// the drag.
		rayInput.direction = (rayInput.origin - v3EndOfSwipe).normalized;

		if(clsGlobalsPlayer.INST.setUseSuperAttack()){
			
			THISWEAPONSWIPE.setSpawnSwipeAttack (rayInput);
		}
		
	}

	public void setV3InputType () {
		v3InputType.x = 500f;
	}

	bool getIfPlayerSwiped () {
		
		float fltDistance = Vector2.Distance (new Vector2(v2EndPos.x, v2EndPos.y), 
		                                           new Vector2(v3StartPos.x, v3StartPos.z) );
		
		// The threshold scales with screen width: with fltMinSwipeDist at 0.5 on a camera 1080
		// pixels wide, the drag must cover more than 540 pixels.
		if(fltDistance > fltMinSwipeDist * GetComponent<Camera>().pixelWidth){	return true;}
		return false;
	}

	public Ray getRayInput (){return rayInput;}
	bool MousePress () {

		bool bolSwiped = false;

		if(Input.GetMouseButtonDown(0)){
			
			bolMousePressed = true;

			if(!cblDefensiveLaser.DefensiveLaser(rayInput)){
				v3StartPos = new Vector3(Input.mousePosition.x, 0f, Input.mousePosition.y);
				rayInput.origin = v3StartPos;
				return bolSwiped;
			}

			return bolSwiped;
		}
		
		if(bolMousePressed && Input.GetMouseButtonUp(0)){

			v2EndPos = Input.mousePosition;	//GET THE END OF THE SWIPE
			if(getIfPlayerSwiped()){
				
				setScreenSwipe (new Vector3(Input.mousePosition.x, 0f, Input.mousePosition.y));
			}else{
				rayInput = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(!cblDefensiveLaser.DefensiveLaser(rayInput)){setFingerTap();}
			}
		}
		return bolSwiped;
	}
}
