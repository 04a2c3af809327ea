using UnityEngine;

public class OnlyForActionCameraNew : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// Keeps the listener on only while this camera renders, so switching cameras keeps one
		// listener active.
		if(!gameObject.GetComponent<Camera>().enabled)//For ActionCamera
		{
			gameObject.GetComponent<AudioListener>().enabled =false;
		}else
		{
			gameObject.GetComponent<AudioListener>().enabled =true;
		}
	}
}
