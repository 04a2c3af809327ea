using UnityEngine;

public class ShiningStarAnimSpeed : MonoBehaviour {
	public AnimationClip shiningStarAnim;
	int tempSpeed;
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes the maximum, so this yields 1 to 4.
		tempSpeed = Random.Range (1, 5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
