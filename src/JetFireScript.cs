/*
 * Gives UI buttons one parameterless method per launcher; each one just calls that launcher's
 * Shoot.
 */
using UnityEngine;

public class JetFireScript : MonoBehaviour {
	public WeaponLauncher gunLauncher;
	public WeaponLauncher rocketLauncher;
	public WeaponLauncher guidedMissileLauncher;

	public void ShootWithGun () {
		gunLauncher.Shoot ();
	}

	public void ShootWithRocket () {
		rocketLauncher.Shoot ();
	}

	public void ShootWithGuidedMissile () {
		guidedMissileLauncher.Shoot ();
	}
}
