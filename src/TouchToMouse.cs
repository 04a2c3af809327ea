using UnityEngine;

public class TouchToMouse : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Only a touch that has just begun sends OnMouseDown, and only when the ray through that
		// touch hits a collider.
		foreach( Touch touch in Input.touches){
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) ) {
				if(touch.phase== TouchPhase.Began){
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}

			}
		}
	}
}
