using UnityEngine;

public class RotateAroundAxis : MonoBehaviour {
	public float x_Axis;
	public float y_Axis;
	public float z_Axis;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each axis value is in degrees per second, scaled by frame time.
		this.transform.Rotate( x_Axis * Time.deltaTime,  y_Axis * Time.deltaTime,  z_Axis * Time.deltaTime);
	}
}
