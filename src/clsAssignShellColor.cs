/*
 * At start, takes a number from the linked clsRandomShellColor, lets clsGlobalsMeshes fill this
 * object's and its child's MeshFilters from it, then removes this script so it runs once.
 */
using UnityEngine;

public class clsAssignShellColor : MonoBehaviour {
	[SerializeField]
	private MeshFilter THISMESHFILTER;
	[SerializeField]
	private clsAssignShellColor THISASSIGNSHELLCOLOR;
	[SerializeField]
	private MeshFilter mfChildMeshFilter;
	public clsRandomShellColor rscShellColor;

	// Use this for initialization
	void Start () 
	{
		int intRandNumber = rscShellColor.getShell();
		clsGlobalsMeshes.getMeshShells(ref intRandNumber, ref THISMESHFILTER, ref mfChildMeshFilter);

		// Destroy this script
		Destroy(this);
	}
	
	void OnDrawGizmos()
	{
		THISMESHFILTER = gameObject.GetComponent<MeshFilter>();
	}
}
