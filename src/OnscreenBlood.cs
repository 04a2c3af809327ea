using UnityEngine;
using UnityEngine.UI;

public class OnscreenBlood : MonoBehaviour {
	// The overlay's HitTexof hides it again after 1 s.
	public Image bloodOverlay;

	public void tankHit () {
		bloodOverlay.enabled = true;
	}
}
