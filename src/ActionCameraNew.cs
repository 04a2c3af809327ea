/*
 * Turns this object to face target after each frame's updates, doing nothing while target is
 * unset.
 */
using UnityEngine;

public class ActionCameraNew : MonoBehaviour {
	public Transform target;

	void LateUpdate () {
		if (target) {
			transform.LookAt (target);
		}
	}
}
