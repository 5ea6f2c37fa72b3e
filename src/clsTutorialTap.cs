/*
 * Animates a finger tapping a bullet. With the default intMoveDistance of -5, the finger moves 5
 * right and 5 down each frame until its x passes v2EndPosition.x. It then spawns goExplosion at
 * tfmBulletLocation and hides goBullet. During the pause it drifts back, and after fltPauseTime
 * the coroutine restores the finger and bullet and restarts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class clsTutorialTap : MonoBehaviour
{
	[SerializeField] private GameObject 	goExplosion;
	[SerializeField] private GameObject 	goBullet;
	[SerializeField] private Transform		tfmBulletLocation;
	
	[SerializeField]private Image 			imgFinger;
	[SerializeField]private Vector2 		v2EndPosition;
	[SerializeField]private float 			fltPauseTime;

	private		Vector2 			v2StartPosition;
	
	[SerializeField]private int 			intMoveDistance = -5;
	
	private 	bool 				bolGoSwipe = true;
	
	// Use this for initialization
	void Start ()
	{
		v2StartPosition = imgFinger.rectTransform.anchoredPosition;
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
			// Subtracting a negative distance moves right while adding it to y moves down; a
			// positive value would reverse both.
			imgFinger.rectTransform.anchoredPosition = new Vector2 (imgFinger.rectTransform.anchoredPosition.x - intMoveDistance, imgFinger.rectTransform.anchoredPosition.y + intMoveDistance);
			
			// Unlike the swipe tutorial, v2EndPosition here is an absolute anchored position.
			if (v2EndPosition.x - imgFinger.rectTransform.anchoredPosition.x < 0)
			{
				bolGoSwipe = false;
				
				Instantiate (goExplosion, tfmBulletLocation.position, Quaternion.identity);
				goBullet.SetActive(false);
				StartCoroutine(waitToRecycle (fltPauseTime));
			}
		}
		else
		{
			// Integer division truncates -5/4 to -1, so the finger moves 1 left and 1 up per frame
			// until the reset.
			imgFinger.rectTransform.anchoredPosition = new Vector2 (imgFinger.rectTransform.anchoredPosition.x + intMoveDistance/4, imgFinger.rectTransform.anchoredPosition.y - intMoveDistance/4);
		
		}
	}

	private IEnumerator waitToRecycle (float fltWait)
	{
		yield return new WaitForSeconds(fltWait);
		imgFinger.rectTransform.anchoredPosition = v2StartPosition;
		imgFinger.enabled = true;
		goBullet.SetActive(true);
		bolGoSwipe = true;
	}
}
