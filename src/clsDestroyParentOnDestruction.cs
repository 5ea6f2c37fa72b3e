/*
 * Destroying this component or its object also destroys THISPARENT.
 */
using UnityEngine;

public class clsDestroyParentOnDestruction : MonoBehaviour {

	public GameObject THISPARENT;

	public void OnDestroy() 
	{
		Destroy(THISPARENT);
	}
}
