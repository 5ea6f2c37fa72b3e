/*
 * Sets the assigned Animator's playback speed once at startup; 0.5 means half speed.
 */
using UnityEngine;

public class clsAnimationSpeed : MonoBehaviour
{
    public Animator anmAnimation;
    public float fltSpeed = 0.5f;

	private void Start()
	{
        anmAnimation.speed = fltSpeed;
    }//Start()
}
