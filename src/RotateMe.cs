using UnityEngine;

public class RotateMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moving 3 units per second along local x while rolling 25 degrees per second traces a
		// circle of about 6.9 units radius.
		transform.Translate(3f * Time.deltaTime, 0, 0);
		transform.Rotate(0, 0, 25 * Time.deltaTime);
	}
}
