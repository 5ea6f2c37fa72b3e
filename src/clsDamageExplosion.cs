/*
 * Blinks an explosion object on and off at a fixed interval and moves it to a random point inside
 * a box around a parent transform on every toggle. Start hides and places it, then a repeating
 * invoke flips its active state and draws a new position each time. The editor gizmo draws the
 * same box so it can be sized in the scene.
 */
using UnityEngine;


public class clsDamageExplosion : MonoBehaviour
{
    public GameObject THISGAMEOBJECT = null;
    public Transform tfmParent = null;
    private Vector3 v3ExplosionLocation;
    /// <summary>
    /// Half-extents of the random box on each axis: positions fall between -value and value around
    /// the parent, so x lands between -12.4 and 12.4 by default.
    /// </summary>
    public float fltDistancesX = 12.4f;
    public float fltDistancesY = 16.0f;
    public float fltDistancesZ = 08.5f;
    /// <summary>
    /// Moves the box centre along world z from the parent and is added after the random z is drawn.
    /// </summary>
    public float fltOffsetZ = 04.0f;
    public float fltStartDelay = 3.0f;
    public float fltLoopTime = 3.0f;
    public float fltLoopStopTime = 2.0f;

	// Use this for initialization
	void Start ()
    {
        THISGAMEOBJECT.SetActive(false);
        setNextPosition();
        // The first toggle comes fltStartDelay seconds after Start, and later toggles repeat at
        // that same interval.
        InvokeRepeating("setSwitchActive", fltStartDelay, fltStartDelay);
	}
	
	
    private void setSwitchActive()
    {
        // This tests activeInHierarchy, so while a parent is inactive this reads false and each
        // call sets the object active again.
        if (THISGAMEOBJECT.activeInHierarchy)
        {
            THISGAMEOBJECT.SetActive(false);
        } else
        {
            THISGAMEOBJECT.SetActive(true);
        }

        setNextPosition();
    }//setSwitchActive()


    private void setNextPosition()
    {
        v3ExplosionLocation.x = Random.Range(fltDistancesX * -1.0f, fltDistancesX);
        v3ExplosionLocation.y = Random.Range(fltDistancesY * -1.0f, fltDistancesY);
        v3ExplosionLocation.z = Random.Range(fltDistancesZ * -1.0f, fltDistancesZ);

        THISGAMEOBJECT.transform.position = tfmParent.position + new Vector3(
                                                v3ExplosionLocation.x,
                                                v3ExplosionLocation.y,
                                                v3ExplosionLocation.z + fltOffsetZ
                                            );
    }//setNextPosition()


    /// <summary>
    /// This will draw a cube to show the area where the explosion is placed.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = new Vector4(0.75f, 0.75f, 0.75f, 0.3f);
        // The size is doubled because the distance fields are half-extents, for example 24.8 wide
        // on x.
        Gizmos.DrawCube(
            tfmParent.position + new Vector3(
                0f,
                0f,
                fltOffsetZ
            ),
            new Vector3 (
                fltDistancesX,
                fltDistancesY,
                fltDistancesZ
            ) * 2f
        );
    }//OnDrawGizmos()
}//CLASS
