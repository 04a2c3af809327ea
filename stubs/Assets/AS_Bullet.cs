// Stand-in for the shooter kit's bullet: the damage and hit force that a shot carries.
using UnityEngine;

public class AS_Bullet : MonoBehaviour {

	public int Damage = 20;
	public float HitForce = 100f;
}
