/*
 * On any collision, destroys this object unless the other tag is in strNoDestroy; a tag in
 * strNoBangTag also turns off the bang, and only a destroy with bang adds intPoints.
 */
using UnityEngine;

public class clsDestroyOnCollisionMultiple : MonoBehaviour {
	
	public clsSpawnOnDestroy sodRemoveBang;
	public string[] strNoDestroy;							// Try not to destroy these
	public string[] strNoBangTag;
	private bool bolDestroy;
	private bool bolGoBang;
	private string strCollidedTag;
	public int intPoints = 1;

	// Use this for initialization
	void Start () {
		bolGoBang = true;
		bolDestroy = true;
	}
	
	// On Collision destroy the gameObject Crate
	void OnCollisionEnter (Collision collision)
	{
		strCollidedTag = collision.collider.gameObject.tag;
		
		for (int i = 0; i < strNoDestroy.Length; i++)
		{
			if(strCollidedTag == strNoDestroy[i])
			{
				bolDestroy = false;
				
				// Pushes once per matching entry, so a tag listed twice gives two pushes.
				transform.GetComponent<Rigidbody>().AddForce(transform.forward * 1000f);
			}
		}

		for (int i = 0; i < strNoBangTag.Length; i++)
		{
			if(strCollidedTag == strNoBangTag[i])
			{
				bolGoBang = false;
			}
		}
		
		if (bolDestroy)
		{
			if(bolGoBang)
			{		
				clsGlobalsPlayer.INST.setAddPoints(intPoints);
				Destroy(gameObject);
			}
			else
			{
				sodRemoveBang.setGoOutWithABang(false);
				
				Destroy(gameObject);
			}
		}
		
		// Reset so each collision is judged on its own.
		bolDestroy = true;
		bolGoBang = true;
	}
}
