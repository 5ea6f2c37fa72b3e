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
        // last frame. Each frame then adds fltRotation degrees about local v3RotDirection.
        THISTRANSFORM.rotation = qStartRotation;
        THISTRANSFORM.Rotate(
            v3RotDirection * fltRotation
        );
        qStartRotation = THISTRANSFORM.rotation;
    }//Update()
}
