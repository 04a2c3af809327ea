using UnityEngine;

public class RotateTyres : MonoBehaviour {
	public Vector3 rotationDirection;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Wheels spin only while FPSInputController.firstFire is false.
		if(!FPSInputController.firstFire)
		{
			transform.Rotate(rotationDirection * Time.deltaTime);
		}
	}
}
