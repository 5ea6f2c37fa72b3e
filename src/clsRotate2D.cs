/*
 * Spins the object about its z axis at fltRate degrees per second, independent of frame rate.
 */
using UnityEngine;

public class clsRotate2D : MonoBehaviour {

	[SerializeField]
	private float fltRate = 500f;

	void Update () {
		transform.Rotate(Vector3.back * Time.deltaTime * fltRate);
	}
}
