using UnityEngine;

public class TM : MonoBehaviour {
	public float dragSpeed = 0.05f;
	bool dragging;
	Vector3 lastPosition;

	void Update () {
		// Pans the main camera against the drag so the map follows the finger or mouse.
		bool down = Input.touchCount > 0 || Input.GetButton ("Fire1");
		Vector3 position = Input.touchCount > 0 ? new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 0) : Input.mousePosition;
		if (down && dragging) {
			Vector3 delta = position - lastPosition;
			Camera.main.transform.position -= new Vector3 (delta.x, 0, delta.y) * dragSpeed;
		}
		dragging = down;
		lastPosition = position;
	}

	void OnDisable () {
		dragging = false;
	}
}
