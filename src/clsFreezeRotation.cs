using UnityEngine;

public class clsFreezeRotation : MonoBehaviour
{
    [SerializeField]
    private Transform THISTRANSFORM;
    private Quaternion qStartRotation;
    [SerializeField]
    private float fltRotation = 30f;
    [SerializeField]
    private Vector3 v3RotDirection = Vector3.forward;
	[SerializeField]
    private bool bolUseDeltaTime = true;

    private void Awake() {
      qStartRotation = THISTRANSFORM.rotation;
    }


    private void Update()
    {
        // Restoring the stored rotation first discards any rotation other code applied since the
        // last frame. It then turns fltRotation degrees a second about local v3RotDirection, or a
        // frame when bolUseDeltaTime is off.
        THISTRANSFORM.rotation = qStartRotation;
        THISTRANSFORM.Rotate(
            v3RotDirection * fltRotation * (bolUseDeltaTime ? Time.deltaTime : 1f)
        );
        qStartRotation = THISTRANSFORM.rotation;
    }//Update()
}
