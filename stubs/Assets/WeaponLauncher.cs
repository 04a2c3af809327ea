// Stand-in for the weapon kit's launcher: Shoot() launches its missile prefab from the launcher, no faster than its fire rate.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

	public GameObject Missile;
	// Seconds between two shots.
	public float FireRate = 0.1f;
	float nextFireTime;

	public void Shoot () {
		if (!Missile || Time.time < nextFireTime) {
			return;
		}
		nextFireTime = Time.time + FireRate;
		Instantiate(Missile, transform.position, transform.rotation);
	}
}
