/*
 * Builds the same jointed grid of blocks in the editor, but each block carries clsAssignShellColor
 * linked to this object's clsRandomShellColor and is turned about y by its place within the floor.
 * CreateBuilding places intFloors layers of intRows by intColumns blocks; after each one
 * setConnectJoints uses the shared intBlockCount and v3BlockPosition to add FixedJoints through
 * setAddJoint.
 */
using UnityEngine;

public class clsBuildShellFloors : MonoBehaviour {
	[SerializeField]
	private Transform THISTRANSFORM;
	[SerializeField]
	private clsRandomShellColor THISRANDOMSHELLCOLOR;
	[SerializeField]
	private GameObject goBldgBlockPrefab;
	[SerializeField]
	private float fltBlockBreakForce;	//Amount of force needed to break joints between blocks
	[SerializeField]
	private float fltBlockBreakTorque;
	[SerializeField]
	private float fltFloorBreakForce;	// Amount of force needed to break joints between blocks
	[SerializeField]
	private float fltFloorBreakTorque;
	[SerializeField]
	private float fltGroundBreakForce;	// Amount of force needed to break joints between blocks
	[SerializeField]
	private float fltGroundBreakTorque;
	[SerializeField]
	private bool bolDidWeBuildit;
	[SerializeField]
	private GameObject[] goBldgFloor;
	private Joint jNewJoint;
	private int intBlockCount;
	private int intBlocksPerFloor;
	private Vector3 v3BlockPosition;
	[SerializeField]
	private int intFloors = 24;
	[SerializeField]
	private int intRows = 2;
	[SerializeField]
	private int intColumns = 2;
	[SerializeField]
	private float fltBlockSize = 5;	// 5m
	[SerializeField]
	private float[] fltStartingEulerY = {180, 270, 90, 0};
	
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Called on every editor gizmo pass; only the first builds while bolDidWeBuildit is false, and
	/// a rebuild first removes the blocks in goBldgFloor.
	/// </summary>
	void OnDrawGizmos()
	{
		THISTRANSFORM = transform;
		CreateBuilding();
	}
	
	void CreateBuilding ()
	{
		if (!bolDidWeBuildit)
		{
			if (goBldgFloor.Length != 0)
			{
				for (int i = 0; i < goBldgFloor.Length; i++)
				{
					DestroyImmediate(goBldgFloor[i]);
				}
			}
			
			intBlocksPerFloor = intRows * intColumns;
			bolDidWeBuildit = true;
			goBldgFloor = new GameObject[intBlocksPerFloor * intFloors];
			THISRANDOMSHELLCOLOR = gameObject.GetComponent<clsRandomShellColor>();
			intBlockCount = 0;
			// Half a block back in x and z and up in y; with fltBlockSize 5 at the origin the
			// first block centre is (-2.5, 2.5, -2.5), and blocks sit 5 apart.
			Vector3 v3StartPosition = new Vector3(THISTRANSFORM.position.x-fltBlockSize/2, THISTRANSFORM.position.y+fltBlockSize/2, THISTRANSFORM.position.z-fltBlockSize/2);
			
			for (int intFloors = 0; intFloors < this.intFloors; intFloors++)
			{
				for (int intRows = 0; intRows < this.intRows; intRows++)
				{
					for (int intColumns = 0; intColumns < this.intColumns; intColumns++)
					{
						v3BlockPosition = new Vector3(v3StartPosition.x+intRows*fltBlockSize, v3StartPosition.y+intFloors*fltBlockSize, v3StartPosition.z+intColumns*fltBlockSize);
						
						goBldgFloor[intBlockCount] = Instantiate(goBldgBlockPrefab, v3BlockPosition, Quaternion.identity);
						goBldgFloor[intBlockCount].GetComponent<clsAssignShellColor>().rscShellColor = THISRANDOMSHELLCOLOR;
						goBldgFloor[intBlockCount].transform.parent = THISTRANSFORM;
						goBldgFloor[intBlockCount].name = "BldgBlock Flr" + intFloors + " " + (intBlockCount - (intFloors * intBlocksPerFloor)+1) + " " + intBlockCount;
						// Indexed by place within the floor, so fltStartingEulerY needs at least
						// intBlocksPerFloor entries; with 2x2 floors places 0 to 3 turn 180, 270,
						// 90 and 0 degrees.
						goBldgFloor[intBlockCount].transform.Rotate(new Vector3(0f,fltStartingEulerY[intBlockCount - (intFloors * intBlocksPerFloor)],0f));
						
						// Has to run before intBlockCount moves on, because it finds the new block
						// through that counter.
						setConnectJoints();
						
						intBlockCount += 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Blocks on a floor chain by index and the last closes the ring back to the first; from the
	/// second floor on each block also joins the block intBlocksPerFloor earlier, one floor down.
	/// </summary>
	void setConnectJoints()
	{
		if (intBlockCount > 0)
		{
			// Check for top center column
			if ((intBlockCount+1) % intBlocksPerFloor == 0)
			{
				setAddJoint(intBlockCount, goBldgFloor[intBlockCount-1], fltBlockBreakForce, fltBlockBreakTorque);
				setAddJoint(intBlockCount-(intBlocksPerFloor-1), goBldgFloor[intBlockCount], fltBlockBreakForce, fltBlockBreakTorque);
			}
			//At least one block exists
			else if (intBlockCount % intBlocksPerFloor != 0)
			{
				// beside a block in a column
				setAddJoint(intBlockCount, goBldgFloor[intBlockCount-1], fltBlockBreakForce, fltBlockBreakTorque);
			}
			
			if (intBlockCount > intBlocksPerFloor - 1)
			{
				//check for block above
				setAddJoint(intBlockCount, goBldgFloor[intBlockCount-intBlocksPerFloor], fltFloorBreakForce, fltFloorBreakTorque);
			}
		}
		
		// Ground joint for first-floor blocks only, with no connected body.
		if (intBlockCount < intBlocksPerFloor)
		{
			// Add joint to ground
			jNewJoint = goBldgFloor[intBlockCount].AddComponent<FixedJoint>();
			jNewJoint.connectedAnchor = v3BlockPosition;
			jNewJoint.breakForce = fltGroundBreakForce;
			jNewJoint.breakTorque = fltGroundBreakTorque;
		}	
	}
	
	void setAddJoint(int intBlockNumber, GameObject goJointTarget, float fltBreakForce, float fltBreakTorque)
	{
		jNewJoint = goBldgFloor[intBlockNumber].AddComponent<FixedJoint>();
		jNewJoint.connectedBody = goJointTarget.GetComponent<Rigidbody>();
		jNewJoint.breakForce = fltBreakForce;
		jNewJoint.breakTorque = fltBreakTorque;
	}
}
