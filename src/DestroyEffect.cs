/*
 * Removes this object when the Z, X or C key is pressed.
 */
using UnityEngine;


public class DestroyEffect : MonoBehaviour {
	void Update(){
		if(Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.C))
			Destroy(this.transform.gameObject);
	}
}
