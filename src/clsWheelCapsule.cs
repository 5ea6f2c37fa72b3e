using UnityEngine;

/// <summary>
/// Drives the car forward at the speed of its mode until a blast throws it.
/// </summary>
public class clsWheelCapsule : MonoBehaviour
{
    public Transform THISTRANSFORM;
    public Rigidbody THISRIGIDBODY;
    [SerializeField]
    private float[] fltModeSpeed = { 0f, 5f, 10f, 20f };
    [SerializeField]
    private int intMode = 3;
    private bool bolBreaksApplied = false;
    private bool bolCanSqueezeThrough = true;
    private bool bolExploded = false;

    private void FixedUpdate()
    {
        if (!bolExploded)
        {
            float fltSpeed = bolCanSqueezeThrough ? fltModeSpeed[intMode] : 0f;
            Vector3 v3Drive = THISTRANSFORM.forward * fltSpeed;
            THISRIGIDBODY.velocity = new Vector3(v3Drive.x, THISRIGIDBODY.velocity.y, v3Drive.z);
        }
    }//FixedUpdate()


    public void setApplyBreaks(bool bolBreaks)
    {
        if (bolBreaks && intMode == 3)
        {
            intMode = 2;
            bolBreaksApplied = true;
        }
        else if (!bolBreaks && bolBreaksApplied)
        {
            intMode = 3;
            bolBreaksApplied = false;
        }
    }//setApplyBreaks()


    public void setSqueezeThrough(bool bolCanFit)
    {
        bolCanSqueezeThrough = bolCanFit;
    }//setSqueezeThrough()


    public void setExplode(float fltForce, Vector3 v3Position, float fltRadius, float fltUpwards)
    {
        bolExploded = true;
        THISRIGIDBODY.AddExplosionForce(fltForce, v3Position, fltRadius, fltUpwards);
    }//setExplode()
}//CLASS
