using UnityEngine;

public class NullTheParent : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	// Detaches the object to the scene root, keeping its world position, so it no longer follows
	// or dies with the old parent.
	gameObject.GetComponent<Transform>().parent = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
