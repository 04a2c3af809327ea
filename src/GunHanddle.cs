using UnityEngine;

public class GunHanddle : MonoBehaviour {
	float normalFieldOfView;

	void Start () {
		normalFieldOfView = Camera.main.fieldOfView;
	}

	void Update () {
		// While zoomed the view narrows with the active gun's zoom index.
		if (Gun.gunIsZoomed) {
			Camera.main.fieldOfView = normalFieldOfView / (1 + ActiveGun ().IndexZoom);
		}
	}

	public void Zoom () {
		Gun.gunIsZoomed = !Gun.gunIsZoomed;
		if (!Gun.gunIsZoomed) {
			Camera.main.fieldOfView = normalFieldOfView;
		}
	}

	// Called by the fire button.
	public void Fire () {
		if (GetComponent<FPSInputController> ().enabled) {
			ActiveGun ().Shoot ();
		}
	}

	Gun ActiveGun () {
		return GameObject.FindGameObjectWithTag ("gun").GetComponent<Gun> ();
	}
}
