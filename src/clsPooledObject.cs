/*
 * Wraps a pooled instance so owners can place, scale and recycle it. Recycling deactivates the
 * object, either at once or through a coroutine after a delay, and first restores the scale
 * captured in Awake. The last coroutine started is kept so it can be stopped on quit.
 */
using UnityEngine;
using System.Collections;

public class clsPooledObject : MonoBehaviour {
	public GameObject THISGAMEOBJECT;
	public Transform THISTRANSFORM;

	IEnumerator ieCoRoutine;
	Vector3 v3StartScale;
	//---------------
	void Awake()
	{
		// The starting scale is captured once, so recycling can undo any setScale multiplications
		// before reuse.
		v3StartScale = THISTRANSFORM.localScale;
	}
	//---------------
	public void setTransform(Transform tfmObject)
	{
		THISTRANSFORM.position = tfmObject.TransformPoint(Vector3.zero);
		THISTRANSFORM.rotation = tfmObject.rotation;
	}
	//---------------
	public void setPosition(Vector3 v3Position)
	{
		THISTRANSFORM.position = v3Position;
	}
	//---------------
	public void setRotation(Quaternion qRotation)
	{
		THISTRANSFORM.rotation = qRotation;
	}
	//---------------
	public void setRecycleObject(float fltDelay)
	{
		if(THISGAMEOBJECT.activeInHierarchy)
		{	
			// Only the latest coroutine is stored; setShuttingDown can stop only that one.
			ieCoRoutine = waitToRecycle(fltDelay);
			StartCoroutine(ieCoRoutine);
		}
	}
	//---------------
	public void setRecycleObject()
	{
		if(THISGAMEOBJECT.activeInHierarchy)
		{	
			setRecycle();
		}
	}
	//---------------
	public void setScale(ref Vector3 v3Scale)
	{
		Vector3 _scale = THISTRANSFORM.localScale;
		// Scales multiply componentwise: a (2,2,2) scale times (0.5,1,3) becomes (1,2,6), and
		// repeated calls compound until setScale() resets it.
		THISTRANSFORM.localScale = new Vector3(_scale.x * v3Scale.x, _scale.y * v3Scale.y, _scale.z * v3Scale.z);
	}
	//----------
	public void setScale()
	{
		THISTRANSFORM.localScale = v3StartScale;
	}
	//---------------
	IEnumerator waitToRecycle(float fltWait)
	{
		yield return new WaitForSeconds(fltWait);
		setRecycle();
	}
	//---------------
	public void setRecycle()
	{
		// The scale is reset before deactivation, so the next spawn starts from the captured size.
		setScale();
		THISGAMEOBJECT.SetActive(false);
	}
	//---------------
	void OnApplicationQuit()
	{
		setShuttingDown();
	}
	//-----------------
	public void setShuttingDown()
	{
		if(ieCoRoutine != null)
		{
			StopCoroutine(ieCoRoutine);
		}
	}
}
