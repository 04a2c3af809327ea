/*
 * Keeps one of two camera objects active according to navMode: the cockpit camera when it is
 * Cockpit, the outside camera otherwise. Start applies the initial mode, and CockPitView toggles
 * it.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	public GameObject cockpitCamera;
	public GameObject outsideCamera;
	public NavMode navMode = NavMode.Third;

	void Start () {
		ApplyView ();
	}

	// Switches between the cockpit and the outside camera.
	public void CockPitView () {
		// Any mode other than Cockpit switches to Cockpit, so the second press returns to Third.
		if (navMode == NavMode.Cockpit) {
			navMode = NavMode.Third;
		} else {
			navMode = NavMode.Cockpit;
		}
		ApplyView ();
	}

	void ApplyView () {
		cockpitCamera.SetActive (navMode == NavMode.Cockpit);
		outsideCamera.SetActive (navMode != NavMode.Cockpit);
	}
}
