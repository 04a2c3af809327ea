using UnityEngine;

public class TranslateToAxis : MonoBehaviour {
    public float x_Axis;
    public float y_Axis;
    public float z_Axis;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // Axis values are units per second along local axes, since Translate defaults to
        // Space.Self.
        transform.Translate(x_Axis * Time.deltaTime, y_Axis * Time.deltaTime, z_Axis * Time.deltaTime);
	}
}
