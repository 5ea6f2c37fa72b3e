/*
 * Plays the named clip on this object's Animation component once, at startup.
 */
using UnityEngine;

public class clsAnimationPlay : MonoBehaviour
{
    public string strAnimation = "Logo";


	private void Start()
	{
        GetComponent<Animation>().Play(strAnimation);
    }//Start()
}
