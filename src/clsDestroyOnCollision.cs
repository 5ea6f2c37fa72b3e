using UnityEngine;

public class clsDestroyOnCollision : MonoBehaviour {
	
	[SerializeField]
	private clsSpawnOnDestroy sodRemoveBang;
	[SerializeField]
	private string strExcludedTag = "Ground";
	[SerializeField]
	private string strNoBangTag = "CleanUp";

	// Use this for initialization
	void Start () {
	}
	
	// On Collision destroy the gameObject Crate
	void OnCollisionEnter (Collision collision)
	{
		// Ground contact never destroys the object.
		if (collision.collider.gameObject.tag != strExcludedTag)
		{
			// A clean-up hit destroys without the explosion, but only when sodRemoveBang is
			// assigned. Without it, the object survives.
			if (collision.collider.gameObject.tag == strNoBangTag)
			{
				if(sodRemoveBang)								// If I have an object for cleaning up the Bang remove
				{
					sodRemoveBang.setGoOutWithABang(false);
					Destroy(gameObject);
				}
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
