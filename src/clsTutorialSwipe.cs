/*
 * Animates a finger image sliding left by intMoveDistance each frame. Once it has passed the end
 * point it triggers one swipe attack on wsSuperWeapon, hides the finger and after fltPauseTime
 * resets it to loop again. OnEnable restarts the loop whenever the tutorial screen is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class clsTutorialSwipe : MonoBehaviour
{
	public 		clsWeaponSwipe 		wsSuperWeapon;

	public 		Image 				imgFinger;
	public 		Vector2 			v2EndPosition;
	public 		float 				fltPauseTime;

	private		Vector2 			v2StartPosition;
	
	public 		int 				intMoveDistance = 100;
	
	private 	bool 				bolGoSwipe = true;
	
	// Use this for initialization
	void Start ()
	{
		v2StartPosition = imgFinger.rectTransform.anchoredPosition;
		// This makes v2EndPosition an offset from the start. A start x of 200 with an end x of 0
		// gives -200.
		v2EndPosition = v2EndPosition - v2StartPosition;
	}
	
	void OnEnable()
	{
		imgFinger.enabled = true;
		bolGoSwipe = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (bolGoSwipe)
		{
			imgFinger.rectTransform.anchoredPosition = new Vector2 (imgFinger.rectTransform.anchoredPosition.x - intMoveDistance, imgFinger.rectTransform.anchoredPosition.y);
			
			// Traced with 100 per frame: the displacement goes -100, -200, -300, and the strict
			// comparison stops at -300.
			if (imgFinger.rectTransform.anchoredPosition.x - v2StartPosition.x < v2EndPosition.x)
			{
				bolGoSwipe = false;
				// The attack ray starts at the weapon's target transform and points along world
				// +x.
				wsSuperWeapon.setSpawnSwipeAttack(new Ray (wsSuperWeapon.getTargetTransform().position, Vector3.right));
				imgFinger.enabled = false;
				StartCoroutine(waitToRecycle (fltPauseTime));
			}
		}
	}

	private IEnumerator waitToRecycle (float fltWait)
	{
		yield return new WaitForSeconds(fltWait);
		imgFinger.rectTransform.anchoredPosition = v2StartPosition;
		imgFinger.enabled = true;
		bolGoSwipe = true;
	}
}
