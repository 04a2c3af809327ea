/*
 * Fires the linked WeaponLauncher when a touch begins, moves or rests inside a square on-screen
 * area, and on each frame the M key is held. Start builds the area and subscribes to the shared
 * TouchHandler events. OnDestroy unsubscribes the same handlers.
 */
using UnityEngine;

public class FireControllerASM : MonoBehaviour {

public WeaponLauncher mesileLauncher;
	
	Rect RectFireM;
	public Texture Fire;
	void OnDestroy () {
		TouchHandler.SharedHandler().onTouchesBegin -= Begin;
		TouchHandler.SharedHandler().onTouchesEnded -= Ended;
		TouchHandler.SharedHandler().onTouchesCancelled -= Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved -= Moved;
		TouchHandler.SharedHandler().onTouchesStationary -= Stationary;
	}

public Transform Rightlauncher;

	public Transform Leftlauncher;
	public Transform launcher;
	int chk;
void Start () {
launcher=Leftlauncher;
		// The side is 22.5% of screen height, so the area stays square on any aspect ratio. On
		// 1920x1080 it spans x 1584 to 1827 and y 540 to 783.
		RectFireM = new Rect (Screen.width * 0.825f, Screen.height * 0.5f, Screen.height * 0.225f, Screen.height * 0.225f);
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += Begin;
		TouchHandler.SharedHandler().onTouchesEnded += Ended;
		TouchHandler.SharedHandler().onTouchesCancelled += Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved += Moved;
		TouchHandler.SharedHandler().onTouchesStationary += Stationary;

}

void Begin (int fid, Vector2 pos) {
		
		if (RectFireM.Contains(pos)) {
		mesileLauncher.Shoot();
	}
}

void Stationary (int fid, Vector2 pos) {
// Resting touches also fire, so a finger held on the area keeps calling Shoot on every stationary
// event.
if (RectFireM.Contains(pos)) {
mesileLauncher.Shoot();
	}
}

void Ended (int fid, Vector2 pos) {
		
	}
	
	void Cancelled (int fid, Vector2 pos) {
	

	}
	
	void Moved (int fid, Vector2 pos) {
	
	if (RectFireM.Contains(pos)) {
			mesileLauncher.Shoot();
		}
	}

	void Update () {
	
	if(Input.GetKey(KeyCode.M))
	{
		  
			mesileLauncher.Shoot();
		   
	}
	}
	void OnGUI () {

	}
}
