using UnityEngine;

public class RandomDeathAnims : MonoBehaviour {
	public AnimationClip[] deathAnims;
	// Set by Hit_Body on the prefab before the dead body is made.
	public int AnimationofIndex;

	void Start () {
		GetComponent<Animation> ().Play (deathAnims[AnimationofIndex].name);
	}
}
