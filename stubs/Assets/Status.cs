// Stand-in for the shooter kit's health component: ApplyDamage lowers its hp.
using UnityEngine;

public class Status : MonoBehaviour {

	public int hp = 100;

	// The force and kind (which dead body the kit would pick) are not used here.
	public void ApplyDamage (int damage, Vector3 force, int kind) {
		hp -= damage;
	}
}
