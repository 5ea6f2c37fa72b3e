using UnityEngine;

public class clsPooledGroup : MonoBehaviour {
	
	[SerializeField]	GameObject[] 
									goPrefab;
	[SerializeField]	int			intSize;
	
	clsPooledObject[] poPool;
	uint uintCurrentObject;
	
	void Awake()
	{
		setInitialize();
	}
	
	void setInitialize()
	{
		int intType = 0;

		poPool = new clsPooledObject[intSize];
		uintCurrentObject = 0;

		for(uint q = 0; q < intSize; q++)
		{
			intType = (intType +1) % goPrefab.Length;
			GameObject clone = Instantiate(goPrefab[intType]);
			poPool[q] = clone.GetComponent<clsPooledObject>();
			clone.SetActive(false);
		}
	}

	public bool setSpawnPooled(Vector3 v3Position, ref uint uintNewObject)
	{
		setIncrementCurrentObject();
		
		if(!poPool[uintCurrentObject].THISGAMEOBJECT.activeInHierarchy)
		{
#if	STARTUPGAMEDETAIL
			Debug.Log(poPool[uintCurrentObject].THISTRANSFORM.name);
#endif
			poPool[uintCurrentObject].THISTRANSFORM.position = v3Position;
			poPool[uintCurrentObject].THISGAMEOBJECT.SetActive(true);
			uintNewObject = uintCurrentObject;
			return true;
		}
		return false;
	}
	
	public bool setSpawnPooled(Transform tfmAssignment, Vector3 v3NewScale, ref uint uintNewObject)
	{
		setIncrementCurrentObject();
		
		if(!poPool[uintCurrentObject].THISGAMEOBJECT.activeInHierarchy)
		{
#if	STARTUPGAMEDETAIL
			Debug.Log("set Spawn: "+poPool[uintCurrentObject].THISTRANSFORM.name);
#endif
			poPool[uintCurrentObject].THISTRANSFORM.position = tfmAssignment.position;
			poPool[uintCurrentObject].setScale(ref v3NewScale);
			poPool[uintCurrentObject].THISTRANSFORM.rotation = tfmAssignment.rotation;
			poPool[uintCurrentObject].THISGAMEOBJECT.SetActive(true);
			
			uintNewObject = uintCurrentObject;
			return true;
		}
		return false;
	}
	
	void setIncrementCurrentObject()
	{
		if(uintCurrentObject < poPool.Length-1)
		{
			uintCurrentObject += 1;
		}
		else	//The End of the List
		{
			uintCurrentObject = 0;
		}
	}
	
	public void setRecyclePooled(float fltDelay, uint uintIndex)
	{
		if(!clsGlobalsGameState.INST.getShuttingDown())
		{
			poPool[uintIndex].setRecycleObject(fltDelay);
		}
	}
	
	public void setRecyclePooled(uint uintIndex)
	{	
		if(!clsGlobalsGameState.INST.getShuttingDown())
		{
			poPool[uintIndex].setRecycleObject();
		}
	}
	
	public void setTransformPoint(Transform tfmMaster, uint uintIndex)
	{
		poPool[uintIndex].THISTRANSFORM.position = tfmMaster.TransformPoint(0f,0f,0f);
		poPool[uintIndex].THISTRANSFORM.rotation = tfmMaster.rotation;
	}
}
