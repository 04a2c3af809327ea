// Stand-in for the mobile input kit's on-screen joystick: position is the deflection (-1..1) of a touch in its area.
using UnityEngine;

public class Joystick : MonoBehaviour {

	// The pad's area on screen, in pixels from the bottom left.
	public Rect touchZone = new Rect(0, 0, 300, 300);
	public Vector2 position;

	void Update () {
		position = Vector2.zero;
		foreach (Touch touch in Input.touches) {
			if (touchZone.Contains(touch.position)) {
				position.x = Mathf.Clamp((touch.position.x - touchZone.x) / touchZone.width * 2f - 1f, -1f, 1f);
				position.y = Mathf.Clamp((touch.position.y - touchZone.y) / touchZone.height * 2f - 1f, -1f, 1f);
				break;
			}
		}
	}
}
