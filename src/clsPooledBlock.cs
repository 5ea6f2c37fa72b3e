using UnityEngine;

public class clsPooledBlock : MonoBehaviour 
{
	public float fltLifeSpan = 17.5f;
	
	public GameObject THISGAMEOBJECT;
	public Transform THISTRANSFORM;
	public Rigidbody THISRIGIDBODY;
	public clsAssignBlockColor THISBLOCKCOLOR;

	public void setDisable()
	{
		// The first goes at once, so the second call finds the block's other joint.
		DestroyImmediate(THISGAMEOBJECT.GetComponent<FixedJoint>());
		Destroy(THISGAMEOBJECT.GetComponent<FixedJoint>());

		THISRIGIDBODY.isKinematic = true;
		THISTRANSFORM.rotation = Quaternion.identity;

		THISGAMEOBJECT.SetActive(false);

		// Clears any other pending invoke so a disabled block does not fire again.
		CancelInvoke();
	}

	public void OnEnable()
	{
		CancelInvoke();
		Invoke("setDisable",fltLifeSpan);
	}
}
