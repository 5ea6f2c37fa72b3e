/*
 * Pre-builds a ring of shell instances from one prefab and hands them out in rotation through the
 * static POOL, which the first instance claims. Spawning advances a shared index, places that slot
 * and activates it. The returned index is what callers later pass to Recycle, which deactivates
 * the slot at once, or to DestroyPooled, which goes through clsPooledObject with an optional delay
 * and is skipped during shutdown.
 */
using UnityEngine;

public class clsPooledShells : MonoBehaviour {

	public static clsPooledShells	POOL;
	
	//-----------------
	[SerializeField]
	GameObject						goPrefab;
	[SerializeField]	int			intTotalGroups = 2;
	[SerializeField]	int			intMaxObjects = 10;
	private uint					uintMaxObjects,
									uintCurrentObject;
	
	[SerializeField]	GameObject[]goShellDetail;
	[SerializeField]	clsPooledObject[] poPooledObject;
	[SerializeField]	clsPooledGroup[] pgGroup;
	
	//-----------------
	void Awake()
	{
		if(POOL)
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			POOL = this;
		}
		
		setInitialize();
	}
	//-----------------
	void setInitialize()
	{
		uintMaxObjects = (uint)intMaxObjects;

		uintCurrentObject = 0;
		// Arrays hold intMaxObjects+1 entries, indices 0 to intMaxObjects, matching the wrap in
		// setIncrementCurrentObject.
		goShellDetail = new GameObject[uintMaxObjects+1];
		poPooledObject = new clsPooledObject[uintMaxObjects+1];

		for(uint w = 0; w < uintMaxObjects+1; w++)
		{
			goShellDetail[w] = Instantiate(goPrefab,Vector3.zero,Quaternion.identity);
			poPooledObject[w] = goShellDetail[w].GetComponent<clsPooledObject>();
			goShellDetail[w].SetActive(false);
		}
	}
	//-----------------
	public uint setSpawnPooledShell(Vector3 v3Position)
	{
		// This overload activates the next slot even if it is already active, and always returns
		// its index.
		setIncrementCurrentObject();

		poPooledObject[uintCurrentObject].THISTRANSFORM.position = v3Position;
		goShellDetail[uintCurrentObject].SetActive(true);

		return uintCurrentObject;
	}
	//-----------------
	public bool setSpawnPooledShell(Transform tfmAssignment, ref uint uintNewObject)
	{
		setIncrementCurrentObject();

		// Only the one next slot is checked; if it is still active the call returns false, but the
		// index has already advanced, so the next call tries the following slot.
		if(!goShellDetail[uintCurrentObject].activeInHierarchy)
		{
			poPooledObject[uintCurrentObject].THISTRANSFORM.position = tfmAssignment.position;
			poPooledObject[uintCurrentObject].THISTRANSFORM.rotation = tfmAssignment.rotation;
			goShellDetail[uintCurrentObject].SetActive(true);

			uintNewObject = uintCurrentObject;
			return true;
		}
		return false;
	}

	void setIncrementCurrentObject()
	{
		// With intMaxObjects 10 the index runs 1 through 10 and then 0, so the first spawn uses
		// slot 1.
		if(uintCurrentObject < uintMaxObjects)
		{
			uintCurrentObject += 1;
		}
		else	//The End of the List
		{
			uintCurrentObject = 0;
		}
	}
	//-----------------
	public void Recycle(uint uintIndex)
	{
		goShellDetail[uintIndex].SetActive(false);
	}
	//-----------------
	public void DestroyPooled(float fltDelay, uint uintIndex)
	{
		if(!clsGlobalsGameState.INST.getShuttingDown())
		{
			poPooledObject[uintIndex].setRecycleObject(fltDelay);
		}
	}
	//-----------------
	public void DestroyPooled(uint uintIndex)
	{
		if(!clsGlobalsGameState.INST.getShuttingDown())
		{
			poPooledObject[uintIndex].setRecycleObject();
		}
	}
	//-------------
	public void setTransformPoint(Transform tfmMaster, uint uintIndex)
	{
		// TransformPoint at the local origin gives the master's world position.
		poPooledObject[uintIndex].THISTRANSFORM.position = tfmMaster.TransformPoint(0f,0f,0f);
		poPooledObject[uintIndex].THISTRANSFORM.rotation = tfmMaster.rotation;
	}
}
