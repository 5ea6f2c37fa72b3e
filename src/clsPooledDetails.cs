/*
 * Keeps one static registry of pool groups; a later duplicate destroys its object, and getGroup
 * returns a group by array index.
 */
using UnityEngine;

public class clsPooledDetails : MonoBehaviour {

	public static clsPooledDetails	POOL;

	[SerializeField]	clsPooledGroup[] 
									pgGroup;
	
	//-----------------
	void Awake()
	{
		if(POOL)
		{
			Destroy(gameObject);
		}
		else
		{
			POOL = this;
		}
	}
	//-------------------------------
	public clsPooledGroup getGroup(int intIndex)
	{
		return pgGroup[intIndex];
	}
}
