/*
 * Spawns a copy of the prefab at startup, moves it onto the followed transform every frame, and
 * destroys that copy when this component is destroyed.
 */
using UnityEngine;


public class clsActionText : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public GameObject goTextPrefab = null;
    private Transform tfmAttack = null;

    private void Start()
    {
        // The field is overwritten with the spawned instance, so OnDestroy destroys the copy
        // rather than the prefab asset.
        goTextPrefab = Instantiate(
            goTextPrefab,
            THISTRANSFORM.position,
            Quaternion.identity
        );
        tfmAttack = this.goTextPrefab.transform;
    }//Start()


    private void Update()
    {
        tfmAttack.position = this.THISTRANSFORM.position;
    }//Update()


    private void OnDestroy()
    {
        Destroy(
            goTextPrefab
        );
    }//OnDestroy()
}//CLASS
