/*
 * Pre-builds a fixed ring of explosion instances from one prefab and hands them out in rotation.
 * The first instance becomes the static POOL and fills static arrays that pair each GameObject
 * with its clsPooledObject. Spawning moves the next slot to a position, activates it and returns
 * its index. Callers pass that index back to RecyclePooledExplosion to deactivate it at once or
 * after a delay.
 */
using UnityEngine;

public class clsPooledExplosions : MonoBehaviour {

	public static clsPooledExplosions	POOL;
	
	//-----------------
	[SerializeField]
	int								intMaxObjects = 64;
	private uint					uintMaxObjects,
									uintCurrentObject;

	public GameObject				goPrefab;
	public static GameObject[]	 	goExplosion;
	public static clsPooledObject[]	poPooledObject;
	
	//-----------------
	void Awake()
	{
		// Only the first instance becomes POOL and builds the shared arrays; a later duplicate
		// destroys its object.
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

		// The camera's audio source stays disabled for the whole instantiation loop and is
		// re-enabled once every instance exists.
		clsGlobalsCamera.INST.asAudioSource.enabled = false;
		//-----------------
		uintCurrentObject = 0;
		// Both arrays hold intMaxObjects+1 entries, indices 0 to intMaxObjects, matching the wrap
		// in setSpawnPooledExplosion.
		goExplosion = new GameObject[uintMaxObjects+1];
		poPooledObject = new clsPooledObject[uintMaxObjects+1];
		
		for(uint w = 0; w < uintMaxObjects+1; w++)
		{
			goExplosion[w] = Instantiate(goPrefab);
			poPooledObject[w] = goExplosion[w].GetComponent<clsPooledObject>();
			goExplosion[w].SetActive(false);
		}
		
		clsGlobalsCamera.INST.asAudioSource.enabled = true;
	}
	//-----------------
	public uint setSpawnPooledExplosion(Vector3 v3Position)
	{
		// With 64 slots the index runs 1, 2, … 64 and then back to 0, so the first spawn uses slot
		// 1; the slot is reused whether or not its explosion is still active.
		if(uintCurrentObject < uintMaxObjects)
		{
			uintCurrentObject += 1;
		}
		else	//The End of the List
		{
			uintCurrentObject = 0;
		}
		
		poPooledObject[uintCurrentObject].THISTRANSFORM.position = v3Position;
		goExplosion[uintCurrentObject].SetActive(true);
		
		return uintCurrentObject;
	}
	//-----------------
	public void RecyclePooledExplosion(uint uintIndex)
	{
		goExplosion[uintIndex].SetActive(false);
	}
	//-----------------
	public void RecyclePooledExplosion(float fltDelay, uint uintIndex)
	{
		// While the game is shutting down, the delayed recycle is skipped.
		if(!clsGlobalsGameState.INST.getShuttingDown())
		{
			poPooledObject[uintIndex].setRecycleObject(fltDelay);
		}
	}
}
