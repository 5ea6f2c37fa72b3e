/*
 * Fires a fixed number of projectiles from this transform at set intervals, each given the player
 * as its target, without aiming the transform or checking for explosion hits. Start computes an
 * absolute cutoff from the ammo count, and Update calls createObject only until that cutoff.
 */
using UnityEngine;


public class clsFireEnemyBullet : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public Transform tfrmPlayer = null;
    public GameObject gobjProjectilePrefab;
    public clsBullet clsTranslateBullet;
    public float fltBulletSpeed;
    public float fltBulletLifeSpan;
    private float fltTimeToLastShot = 0f;
    private float fltTimeOfNextShot = 0f;
    public int intAmmo = 2;
    public float fltTimeToFirstShot = 1.0f;
    public float fltTimeBetweenShots = 2.0f;


	// Use this for initialization
	private void Start ()
    {
        this.tfrmPlayer = clsGlobalsCamera.INST.tfrmPlayer;

        setNextShotTime(fltTimeToFirstShot);

        // The cutoff covers the first delay, one interval per round and half a second of slack:
        // with the defaults, 1 + 2 * 2 + 0.5 = 5.5 s after Start.
        this.fltTimeToLastShot = Time.timeSinceLevelLoad + 
                                    this.fltTimeToFirstShot +
                                    (this.fltTimeBetweenShots * this.intAmmo) + 0.5f;
    }//Start()
	
	
	// Update is called once per frame
	void Update ()
    {
        if (this.fltTimeToLastShot >= Time.timeSinceLevelLoad)
        {
            createObject();
        }//IF
    }//Update()

 
	private void createObject()
	{
        // A shot needs ammo left and the timer passed; each shot restarts the timer with
        // fltTimeBetweenShots, so the defaults fire near 1 s and 3 s.
        if ((this.intAmmo != 0) &&
            (this.fltTimeOfNextShot < Time.timeSinceLevelLoad))
        {
            this.intAmmo--;
            // Spawned at this transform's own position and rotation; the prefab must carry a
            // clsBullet to receive the target and speed.
            GameObject goProjex = Instantiate(
                        this.gobjProjectilePrefab,
                        this.THISTRANSFORM.position,
                        this.THISTRANSFORM.rotation
                    );
            goProjex.GetComponent<clsBullet>().setInitialize(
                this.tfrmPlayer,
                this.fltBulletSpeed
            );
 
            Destroy(
                goProjex,
                this.fltBulletLifeSpan
            );
            setNextShotTime(fltTimeBetweenShots);
        }//IF
    }//createObject()


    private void setNextShotTime(float fltTimeToNextShot)
    {
        this.fltTimeOfNextShot = Time.timeSinceLevelLoad + fltTimeToNextShot;
    }//setNextShotTime()
}//CLASS
