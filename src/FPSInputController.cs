using UnityEngine;

// While this component is disabled (help screens), GunHanddle does not fire.
public class FPSInputController : MonoBehaviour {
	// False until the player's first shot in a level.
	public static bool firstFire;
}
