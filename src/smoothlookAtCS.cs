/*
 * Eases this object's facing toward target, each frame closing a deltaTime × damping share of the
 * turn, which is 0.1 at 60 fps with damping 6.
 */
using UnityEngine;

public class smoothlookAtCS : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;

	void LateUpdate () {
		if (target) {
			Quaternion look = Quaternion.LookRotation (target.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, look, Time.deltaTime * damping);
		}
	}
}
