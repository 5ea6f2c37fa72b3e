using UnityEngine;

public class clsDestroyOnCollisionExclusive : MonoBehaviour {
	
	[SerializeField]
	private clsSpawnOnDestroy sodRemoveBang;
	[SerializeField]
	private string strTag = "Goal";
	[SerializeField]
	private string strNoBangTag = "CleanUp";
	
	// On Collision destroy the gameObject Crate
	void OnCollisionEnter (Collision collision)
	{
		// Only strTag destroys. The no-bang branch is reached only when strTag and strNoBangTag
		// are equal.
		if (collision.collider.gameObject.tag == strTag)
		{
			if (collision.collider.gameObject.tag == strNoBangTag)
			{
				// Without sodRemoveBang, a clean-up hit leaves the object intact.
				if(sodRemoveBang)									// If I have an object for cleaning up the Bang remove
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
