/*
 * Spins the object about its local x axis at ten times multiplier degrees per second.
 */
using UnityEngine;

public class RotationHelper : MonoBehaviour {
	

	public float multiplier = 1f;

	void Update () {
	
		this.transform.Rotate(Vector3.right * (multiplier*10f) * Time.deltaTime);



	}
}
