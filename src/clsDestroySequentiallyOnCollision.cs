/*
 * While destruction is allowed, each hit from a strTriggerTag collider destroys the next object in
 * goDestroyList and activates the next intNumberToEnable objects in goEnableList. The final object
 * gets a pause and effects first in PauseBeforeDestroy.
 */
using UnityEngine;
using System.Collections;

public class clsDestroySequentiallyOnCollision : MonoBehaviour {

	[SerializeField]
	private GameObject[] goDestroyList;

	[SerializeField]
	private GameObject[] goEnableList;

	[SerializeField]
	private bool bolAllowDestruction;
	[SerializeField]
	private string strTriggerTag = "Goal";			// Collision Tag
	[SerializeField]
	private float fltPauseBeforeDestruction = 2f;
	[SerializeField]
	private int intNumberToEnable = 2;

	[SerializeField]
	private Animator anmAnimation;
	[SerializeField]
	private Rigidbody[] rbFreeze;
	[SerializeField]
	private clsSpawnOnDestroy sodGoOutWithABang;
	[SerializeField]
	private float fltVolume = 5f;
	[SerializeField]
	private AudioClip acSoundEffect;

	[SerializeField]
	private clsEveryplayRecord recRecorder;

	private int intObjectsDestroyed;				// Count how many objects destroyed
	
	// Use this for initialization
	void Start () {
		intObjectsDestroyed = 0;
	}
	
	void OnTriggerEnter (Collider cldrHit) 
	{
		if (bolAllowDestruction && intObjectsDestroyed < goDestroyList.Length)
		{
			if (cldrHit.GetComponent<Collider>().gameObject.tag == strTriggerTag)
			{
				// Hit k, counted from 0, activates k*intNumberToEnable and the following entries;
				// with 2, the second hit activates entries 2 and 3. Only the first index is
				// checked, so goEnableList should hold a multiple of intNumberToEnable.
				if ((intObjectsDestroyed*intNumberToEnable) < goEnableList.Length)
				{
					for(int i = intObjectsDestroyed*intNumberToEnable; i <= intObjectsDestroyed*intNumberToEnable + intNumberToEnable - 1; i++)
					{
						goEnableList[i].SetActive(true);
					}
				}

				// With three objects, the first two hits destroy entries 0 and 1 at once, and the
				// third starts the timed destruction of entry 2 without advancing the count.
				if (intObjectsDestroyed == goDestroyList.Length - 1)
				{
					clsGlobalsCamera.INST.asAudioSource.PlayOneShot(acSoundEffect, fltVolume);
					StartCoroutine(PauseBeforeDestroy());
				}
				else
				{
					Destroy (goDestroyList[intObjectsDestroyed]);        // Destroy the Gameobject and move to the next one
					++intObjectsDestroyed;                               // Increment the GameObject
				}
			}
		}
	}
	
	/// <summary>
	/// Freezes the scene and arms the bang and recorder before the wait, so the last object goes
	/// only after fltPauseBeforeDestruction seconds.
	/// </summary>
	IEnumerator PauseBeforeDestroy()
	{
		anmAnimation.enabled = false;
		
		foreach (Rigidbody rbTemp in rbFreeze)
		{
			rbTemp.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		}
		
		sodGoOutWithABang.setGoOutWithABang(true);
		
		recRecorder.setPlayRecording();

		yield return new WaitForSeconds(fltPauseBeforeDestruction);
		
		Destroy (goDestroyList[intObjectsDestroyed]);        // Destroy the Gameobject and move to the next one
	}

	public void setAllowDestruction(bool bolNewSetting)
	{
		bolAllowDestruction = bolNewSetting;
	}
}
