using UnityEngine;

public class RotateMe_jet : MonoBehaviour {
	public float rotXspeed;
	public float rotYspeed;
	public float rotZspeed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Speeds are degrees per second about local axes, independent of frame rate.
		transform.Rotate( rotXspeed * Time.deltaTime,  rotYspeed * Time.deltaTime,  rotZspeed * Time.deltaTime);
		
	}
}
