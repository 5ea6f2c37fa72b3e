/*
 * Drives a turret that turns toward the player and fires a limited number of projectiles from its
 * cannon. Start takes the player from the global camera singleton and sets both the first-shot
 * time and an absolute cutoff. Each Update aims, and inside the cutoff window createObject fires
 * when ammo remains, no explosion hit is reported and the shot timer has passed. All of these
 * times are measured since level load.
 */
using UnityEngine;


public class clsEnemyBullet : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    public Transform tfrmCanon = null;
    public Transform tfrmPlayer = null;
    public GameObject gobjProjectilePrefab;
    public clsBullet clsTranslateBullet;
    public clsWheelSimple cwsGroundCheck;
    public float fltBulletSpeed;
    public float fltBulletLifeSpan;
    public int intAmmo = 2;
    public float fltTimeToFirstShot = 1.0f;
    public float fltTimeBetweenShots = 2.0f;
    public float fltTimeToLastShot = 5.0f;
    private float fltTimeOfNextShot = 0f;


	// Use this for initialization
	private void Start ()
    {
        this.tfrmPlayer = clsGlobalsCamera.INST.tfrmPlayer;
        this.setNextShotTime(
            this.fltTimeToFirstShot
        );
        // This turns the serialized delay into an absolute time, so after Start the field holds a
        // timestamp; with the defaults the turret fires only during the first 5 seconds.
        this.fltTimeToLastShot = Time.timeSinceLevelLoad + this.fltTimeToLastShot;
    }//Start()
	
	
	// Update is called once per frame
	void Update ()
    {
        this.setPointTurretAndCanon();

        // This is only the outer window; createObject also waits for fltTimeOfNextShot.
        if (this.fltTimeToLastShot >= Time.timeSinceLevelLoad)
        {
            createObject();
        }//IF
    }//Update()

 
	private void createObject()
	{
        // With the defaults (ammo 2, first shot after 1 s, then 2 s between shots) shots land near
        // 1 s and 3 s, both inside the 5 s window.
        if ((this.intAmmo != 0) && 
            (!this.cwsGroundCheck.bolHitByExplosion)&&
            (this.fltTimeOfNextShot < Time.timeSinceLevelLoad))
        {
            this.intAmmo--;
            GameObject goProjex = Instantiate(
                        this.gobjProjectilePrefab,
                        this.tfrmCanon.position,
                        this.tfrmCanon.rotation
                    );
            // The new instance must carry a clsBullet, which receives the player transform and the
            // bullet speed.
            goProjex.GetComponent<clsBullet>().setInitialize(
                this.tfrmPlayer,
                this.fltBulletSpeed
            );
 
            // Each projectile is destroyed after fltBulletLifeSpan seconds whether or not it has
            // hit anything.
            Destroy(
                goProjex,
                this.fltBulletLifeSpan
            );
            this.setNextShotTime(
                this.fltTimeBetweenShots
            );
        }//IF
    }//createObject()


    private void setNextShotTime(float fltTimeToNextShot)
    {
        this.fltTimeOfNextShot = Time.timeSinceLevelLoad + fltTimeToNextShot;
    }//setNextShotTime()


    private void setPointTurretAndCanon()
    {
        // Once the ground-check wheel reports an explosion hit, the turret and cannon stop
        // tracking, and createObject stops firing as well.
        if (!this.cwsGroundCheck.bolHitByExplosion)
        {
            //Point the turret at the player.
            Vector3 v3PlayerLevel = new Vector3(
                    this.tfrmPlayer.position.x,
                    this.THISTRANSFORM.position.y,//ORIGIN
                    this.tfrmPlayer.position.z
                );
            // The target is flattened to the turret's own height so the body only turns about the
            // vertical axis.
            Vector3 v3ToPlayer = v3PlayerLevel - this.THISTRANSFORM.position;
            // Turns at most 0.1 radians per frame toward the player, so the tracking rate depends
            // on frame rate; a magnitude delta of 0 keeps the length of forward unchanged.
            Vector3 v3NewForward = Vector3.RotateTowards(
                this.THISTRANSFORM.forward,//ORIGIN
                v3ToPlayer, 0.1f, 0.0f
            );
            // After the body turns, the cannon points straight at the player, pitch included, with
            // no limit on how far it turns.
            this.THISTRANSFORM.rotation = Quaternion.LookRotation(
                v3NewForward
            );
            //Point the canon
            this.tfrmCanon.LookAt(
                this.tfrmPlayer
            );
        }// if HIT BY EXPLOSION
    }//setPointTurretAndCanon()
}//CLASS
