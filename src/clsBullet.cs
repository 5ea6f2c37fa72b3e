using UnityEngine;

/// <summary>
/// An enemy bullet: flies to its target and, on reaching it, costs the player one health.
/// </summary>
public class clsBullet : MonoBehaviour
{
    [SerializeField]
    private Transform tfrmTarget;
    [SerializeField]
    private float fltSpeed;

    public void setInitialize(Transform tfrmNewTarget, float fltNewSpeed)
    {
        tfrmTarget = tfrmNewTarget;
        fltSpeed = fltNewSpeed;
    }//setInitialize()


    private void Update()
    {
        if (tfrmTarget)
        {
            transform.position = Vector3.MoveTowards(transform.position, tfrmTarget.position, fltSpeed * Time.deltaTime);
            if (transform.position == tfrmTarget.position)
            {
                clsGlobalsPlayer.INST.setTakeDamage();
                Destroy(gameObject);
                tfrmTarget = null;
            }
        }
    }//Update()
}//CLASS
