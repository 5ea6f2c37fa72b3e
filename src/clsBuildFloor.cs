/*
 * Lays out a grid of block prefabs in the editor and ties them together with FixedJoints.
 * CreateBuilding places intFloors layers of intRows by intColumns blocks, and after each one calls
 * setConnectJoints, which reads the shared intBlockCount and v3BlockPosition to join the new block
 * to earlier ones through setAddJoint. Each block's clsAssignBlockColor gets this object's
 * clsRandomBlockColor.
 */
using UnityEngine;

public class clsBuildFloor : MonoBehaviour {
	public Transform THISTRANSFORM;
	public clsRandomBlockColor THISRANDOMBLOCKCOLOR;
	public GameObject goBldgBlockPrefab;
	public float fltBlockBreakForce;	//Amount of force needed to break joints between blocks
	public float fltBlockBreakTorque;
	public float fltFloorBreakForce;	// Amount of force needed to break joints between blocks
	public float fltFloorBreakTorque;
	public float fltGroundBreakForce;	// Amount of force needed to break joints between blocks
	public float fltGroundBreakTorque;
	public bool bolDidWeBuildit;
	public GameObject[] goBldgFloor;
	private Joint jNewJoint;
	private int intBlockCount;
	private int intBlocksPerFloor;
	private Vector3 v3BlockPosition;
	public int intFloors = 24;
	public int intRows = 2;
	public int intColumns = 2;
	public float fltBlockSize = 5;	// 5m

	
	/// <summary>
	/// Runs in the editor whenever gizmos draw; bolDidWeBuildit lets only the first pass build, so
	/// clearing it rebuilds after wiping the old blocks.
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
			THISRANDOMBLOCKCOLOR = gameObject.GetComponent<clsRandomBlockColor>();
			intBlockCount = 0;
			// Offset by half a block: at the origin with fltBlockSize 5 the first block sits at
			// (-2.5, 2.5, -2.5); rows step along x, floors along y, columns along z.
			Vector3 v3StartPosition = new Vector3(THISTRANSFORM.position.x-fltBlockSize/2, THISTRANSFORM.position.y+fltBlockSize/2, THISTRANSFORM.position.z-fltBlockSize/2);
			
			for (int intFloors = 0; intFloors < this.intFloors; intFloors++)
			{
				for (int intRows = 0; intRows < this.intRows; intRows++)
				{
					for (int intColumns = 0; intColumns < this.intColumns; intColumns++)
					{
						v3BlockPosition = new Vector3(v3StartPosition.x+intRows*fltBlockSize, v3StartPosition.y+intFloors*fltBlockSize, v3StartPosition.z+intColumns*fltBlockSize);
						
						goBldgFloor[intBlockCount] = Instantiate(goBldgBlockPrefab, v3BlockPosition, Quaternion.identity);
						goBldgFloor[intBlockCount].GetComponent<clsAssignBlockColor>().rbcBlockColor = THISRANDOMBLOCKCOLOR;
						goBldgFloor[intBlockCount].transform.parent = THISTRANSFORM;
						// Holds floor, 1-based place within the floor and overall index; with 2x2
						// floors block 5 becomes "BldgBlock Flr1 2 5".
						goBldgFloor[intBlockCount].name = "BldgBlock Flr" + intFloors + " " + (intBlockCount - (intFloors * intBlocksPerFloor)+1) + " " + intBlockCount;
						// Must follow the block's creation and precede the increment, since the
						// joint code indexes goBldgFloor by intBlockCount.
						setConnectJoints();
						
						intBlockCount += 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// With 2x2 floors, blocks 1 to 3 join the block before them, block 3 also joins block 0 to
	/// itself to close the ring, and from index 4 each block joins the one a floor lower, e.g. 4 to
	/// 0.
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
		
		// Only first-floor blocks; connectedBody stays unset, so the joint pins the block to the
		// world.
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
