using UnityEngine;

public class BinocAnimSkipBtn : MonoBehaviour {
	public static bool skipClicked;

	void Start () {
		// Statics outlive scene loads, so each level starts unskipped.
		skipClicked = false;
	}

	// Called by the skip button.
	public void SkipClicked () {
		skipClicked = true;
	}
}
