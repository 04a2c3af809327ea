/*
 * Calls Shoot on the AAR WeaponLauncher when a touch begins, moves or rests inside a square area
 * near the right edge, and on each frame N is held. Start subscribes the handlers to the shared
 * TouchHandler events and OnDestroy removes them. End and cancel events do nothing.
 */
using UnityEngine;

public class FireControllerBullet : MonoBehaviour {
	
	Rect RectFire;
	public Texture Fire;
	public WeaponLauncher AAR;
	void Start () {
	// The side is 20% of screen height. On 1920x1080 the area covers x 1607 to 1823 and y 864 to
	// 1080.
	RectFire = new Rect (Screen.width * 0.837f, Screen.height * 0.8f, Screen.height * 0.2f, Screen.height * 0.2f);
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += Begin1;
		TouchHandler.SharedHandler().onTouchesEnded += Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled += Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved += Moved1;
		TouchHandler.SharedHandler().onTouchesStationary += Stationary1;

	}
	void Begin1 (int fid, Vector2 pos) {
		
		if (RectFire.Contains(pos)) {
			AAR.Shoot();
		}
	}
	
	void Ended1 (int fid, Vector2 pos) {
		
	}
	
	void Cancelled1 (int fid, Vector2 pos) {
		
		
	}
	
	void Moved1 (int fid, Vector2 pos) {
		
			if (RectFire.Contains(pos)) {
				AAR.Shoot();
			}
		
	}
	
	void Stationary1 (int fid, Vector2 pos) {
		
				if (RectFire.Contains(pos)) {
					AAR.Shoot();
				}
	}
	void OnDestroy () {
		TouchHandler.SharedHandler().onTouchesBegin -= Begin1;
		TouchHandler.SharedHandler().onTouchesEnded -= Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled -= Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved -= Moved1;
		TouchHandler.SharedHandler().onTouchesStationary -= Stationary1;
	}
	void Update () {
	
	
	if(Input.GetKey(KeyCode.N))
	{
		        AAR.Shoot();
	}
	}
	void OnGUI () {
		
	}
}
