/*
 * At start, shows the mesh that the linked clsRandomBlockColor hands out; editor gizmo passes fill
 * in the MeshFilter.
 */
using UnityEngine;

public class clsAssignBlockColor : MonoBehaviour {
	public MeshFilter THISMESHFILTER;
	public clsRandomBlockColor rbcBlockColor;

	// Use this for initialization
	void Start () 
	{
		THISMESHFILTER.mesh = rbcBlockColor.getMshMeshAssigned();
	}

	void OnDrawGizmos()
	{
		THISMESHFILTER = gameObject.GetComponent<MeshFilter>();
	}
}
