// Stand-in for the touch kit's shared handler: raises begin, moved, stationary, ended and cancelled for each touch (and the mouse).
using UnityEngine;

public class TouchHandler : MonoBehaviour {

	public delegate void TouchEvent (int fingerId, Vector2 position);

	public event TouchEvent onTouchesBegin;
	public event TouchEvent onTouchesMoved;
	public event TouchEvent onTouchesStationary;
	public event TouchEvent onTouchesEnded;
	public event TouchEvent onTouchesCancelled;

	// The left mouse button counts as finger 0 while no finger touches the screen.
	public static bool stimulateMouseTouches;

	static TouchHandler sharedHandler;
	bool mouseDown;
	Vector2 mousePos;

	// One handler for every scene, made on first use.
	public static TouchHandler SharedHandler () {
		if (sharedHandler == null) {
			GameObject go = new GameObject("TouchHandler");
			DontDestroyOnLoad(go);
			sharedHandler = go.AddComponent<TouchHandler>();
		}
		return sharedHandler;
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			TouchEvent e = null;
			switch (touch.phase) {
			case TouchPhase.Began: e = onTouchesBegin; break;
			case TouchPhase.Moved: e = onTouchesMoved; break;
			case TouchPhase.Stationary: e = onTouchesStationary; break;
			case TouchPhase.Ended: e = onTouchesEnded; break;
			case TouchPhase.Canceled: e = onTouchesCancelled; break;
			}
			if (e != null) {
				e(touch.fingerId, touch.position);
			}
		}
		if (stimulateMouseTouches && Input.touchCount == 0) {
			bool down = Input.GetMouseButton(0);
			Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			TouchEvent e = null;
			if (down && !mouseDown) {
				e = onTouchesBegin;
			} else if (down) {
				e = pos == mousePos ? onTouchesStationary : onTouchesMoved;
			} else if (mouseDown) {
				e = onTouchesEnded;
			}
			mouseDown = down;
			mousePos = pos;
			if (e != null) {
				e(0, pos);
			}
		}
	}
}
