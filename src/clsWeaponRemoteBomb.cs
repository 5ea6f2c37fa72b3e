/*
 * Fires a bomb projectile and steers it by touch. If no object named strProjectileString is in the
 * scene, a touch release spawns one at the camera ray origin, pushes it along the ray and destroys
 * it after fltProjectileLifeSpan seconds. While a bomb exists, a release either nudges it in the
 * swipe direction or destroys it on a short tap. The scene-wide name lookup also caches the object
 * that was found.
 */
using UnityEngine;

public class clsWeaponRemoteBomb : MonoBehaviour {

	public Transform THISTRANSFORM;
	public GameObject objProjectilePrefab;
	public clsBulletLaser cblDefensiveLaser;
	
	private Vector2 v2StartPos;
	private Vector2 v2EndPos;
	private GameObject objProjectileObject;
	private Ray rayInput;
	private Vector3 v3StartPos;
	
	public float fltMinSwipeDist = 0.2f;
	public float fltProjectileMass = 1f;
	public float fltProjectileSpeed = 10000f;
	public float fltProjectileCorrectionDifference = 10f;
	public float fltProjectileLifeSpan = 5f;
	public float fltProjectileScale = 10f;
	/// <summary>
	/// Must match the name Unity gives the spawned clone, because the existence check goes by name.
	/// </summary>
	public string strProjectileString = "RemoteBomb-Projectile(Clone)";

	// Update is called once per frame
	void Update () {
		FingerTouch();
	}

	void MouseButton () {
		if(Input.GetButtonDown("Fire1")){
			setFireProjectile();
		}
	}

	void setFireProjectile () {

		//THIS ALLOWS FOR REFLL
		if(!getIfProjectileObjectExists()){
			//GET THE FINGER TAP START
			rayInput = Camera.main.ScreenPointToRay(Input.mousePosition);

			// A bomb is spawned only when the defensive laser does not claim the ray.
			if(!cblDefensiveLaser.DefensiveLaser(rayInput)){
				//INSTANTIATE THE FIRST VERSION OF THE BOMB
				GameObject goProjectile = Instantiate(objProjectilePrefab, THISTRANSFORM.position, THISTRANSFORM.rotation);

                goProjectile.transform.localScale = new Vector3(fltProjectileScale, fltProjectileScale, fltProjectileScale);
                // The position is overwritten with the ray origin, so the spawn transform only
                // supplies the rotation.
                goProjectile.transform.position = rayInput.origin;
                goProjectile.GetComponent<Rigidbody>().mass = fltProjectileMass;
                goProjectile.GetComponent<Rigidbody>().AddForce(rayInput.direction * fltProjectileSpeed);
                Destroy(goProjectile, fltProjectileLifeSpan);
			}	
		}
		//FIRE THE SECOND VERSION OF THE BOMB
		else{
			//GET THE FINGER TAP START
			rayInput = Camera.main.ScreenPointToRay(Input.mousePosition);
			cblDefensiveLaser.DefensiveLaser(rayInput);
		}
	}
	bool FingerTouch () {
		
		bool bolSwipe = false;
		
		if(Input.touchCount > 0){
			
			if(getIfProjectileObjectExists()){
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					//GET THE FINGER TAP START
					v3StartPos = new Vector3(Input.GetTouch(0).position.x, 0f, Input.GetTouch(0).position.y);
					// Stores the touch start as (x, 0, y) in screen pixels; getIfPlayerSwiped
					// reads x and z back out.
					rayInput.origin = v3StartPos;
				}

				
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					v2EndPos = Input.GetTouch(0).position;
					if(getIfPlayerSwiped()){
						setFingerSwipe();
					}else{
						//DESTROY THE PROJECTILE
						Destroy(objProjectileObject);
					}
				}	
			}
			else if(!getIfProjectileObjectExists()){
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					setFireProjectile();
					bolSwipe = true;
				}	
			}

		}
		return bolSwipe;
	}

	bool getIfPlayerSwiped () {
		
		// Distance is measured in fractions of the screen: a drag from (100, 100) to (400, 100) on
		// a 1000 × 1000 screen gives 0.3, which is above the default 0.2.
		float fltDistance = Vector2.Distance (new Vector2(v2EndPos.x/GetComponent<Camera>().pixelWidth, v2EndPos.y/GetComponent<Camera>().pixelHeight), 
		                                           new Vector2(v3StartPos.x/GetComponent<Camera>().pixelWidth, v3StartPos.z/GetComponent<Camera>().pixelHeight) );
		
		if(fltDistance > fltMinSwipeDist){	return true;}
		return false;
	}

	bool getIfProjectileObjectExists () {
		objProjectileObject = GameObject.Find(strProjectileString);
		
		if(objProjectileObject){return true;}

		return false;
	}

	void setFingerSwipe () {
		
		// The direction runs from the stored start toward the current touch, in the (x, 0, y)
		// pixel layout.
		rayInput.direction = (new Vector3(Input.GetTouch(0).position.x, 0f, Input.GetTouch(0).position.y) - rayInput.origin).normalized;

        if (objProjectileObject)
        {
            // The nudge strength is fltProjectileSpeed / fltProjectileCorrectionDifference, which
            // is 1000 with the defaults.
            objProjectileObject.GetComponent<Rigidbody>().AddForce(rayInput.direction * (fltProjectileSpeed / fltProjectileCorrectionDifference));
        }
	}
}
