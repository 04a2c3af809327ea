// Stand-in for the shooter kit's bullet receiver: the base of the hit handlers on an enemy's colliders.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {

	// Played where a bullet hits.
	public AudioClip HitSound;

	// The object a hit counts for: the root of the hit object.
	public GameObject RootObject {
		get { return transform.root.gameObject; }
	}

	// Handlers add their own outcome; the base has none.
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) {
	}

	public void AddAudio (Vector3 point) {
		if (HitSound) {
			AudioSource.PlayClipAtPoint(HitSound, point);
		}
	}
}
