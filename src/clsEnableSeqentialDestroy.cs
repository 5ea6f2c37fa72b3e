/*
 * Keeps a spawned copy of the attack prefab on tfmHitBlock each frame; setToggle shows or hides it
 * together with allowing destruction in dsocScript.
 */
using UnityEngine;

public class clsEnableSeqentialDestroy : MonoBehaviour {

	public Transform tfmHitBlock ;
	public GameObject goAttackPrefab;
	private Transform tfmAttack;
	public clsDestroySequentiallyOnCollision dsocScript;
	public bool bolToggle;
	
	// Use this for initialization
	void Start () 
	{
		// The field now holds the spawned copy, which setToggle and OnDestroy act on instead of
		// the prefab.
		goAttackPrefab = Instantiate(goAttackPrefab, tfmHitBlock.position, Quaternion.identity);
		tfmAttack = goAttackPrefab.transform;
	}
	
	void setToggle()
	{
		if (bolToggle)
		{
			bolToggle = false;
			dsocScript.setAllowDestruction(bolToggle);
			goAttackPrefab.SetActive(false);
		}
		else
		{
			bolToggle = true;
			dsocScript.setAllowDestruction(bolToggle);
			goAttackPrefab.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		tfmAttack.position = tfmHitBlock.position ;
	}
	
	void OnDestroy()
	{
		Destroy(goAttackPrefab);
	}
}
