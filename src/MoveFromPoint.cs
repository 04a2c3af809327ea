using UnityEngine;

public class MoveFromPoint : MonoBehaviour {
	
	public Vector3 movetothisPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Closes 1% of the remaining gap each frame, scaled by timeScale, so it freezes at 0.
		transform.position = Vector3.Lerp(transform.position,movetothisPoint,Time.timeScale*0.01f);
	}
}
