/*
 * Shoots along a ray through the centre of the main camera's view. The hit and this gun's bullet
 * go to every AS_BulletHiter on the struck object, and BarrelHit runs on any ObjectHit there. The
 * first shot of a level sets firstFire and messages every ImpFunctions.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public static bool gunIsZoomed;
	public int IndexZoom;
	public AS_Bullet bullet;

	void Awake () {
		// Statics outlive scene loads, so each level starts unzoomed.
		gunIsZoomed = false;
	}

	public void Shoot () {
		// A disabled gun does not fire.
		if (!enabled) {
			return;
		}
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
			bullet.transform.rotation = Quaternion.LookRotation (ray.direction);
			foreach (AS_BulletHiter hiter in hit.collider.gameObject.GetComponents<AS_BulletHiter> ()) {
				hiter.OnHit (hit, bullet);
			}
			if (hit.collider.gameObject.GetComponent<ObjectHit> ()) {
				hit.collider.gameObject.GetComponent<ObjectHit> ().BarrelHit ();
			}
		}
		// This runs whether or not the ray hit, so a miss still counts as the first shot.
		if (!FPSInputController.firstFire) {
			FPSInputController.firstFire = true;
			foreach (ImpFunctions imp in FindObjectsOfType<ImpFunctions> ()) {
				imp.SendMessage ("FirstFireDone");
			}
		}
	}
}
