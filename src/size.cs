using UnityEngine;

public class size : MonoBehaviour 
	
{
	
	float xValue;
	float zValue;
	float width;
	// Use this for initialization
	void Start ()
	
	{
		xValue = transform.localScale.x;
		zValue = transform.localScale.z;

	}
	
	// Update is called once per frame
	void Update ()
	 
	{
		if (xValue < 2 && zValue < 2)
		{
			xValue = xValue + Time.deltaTime/10;
			zValue = zValue + Time.deltaTime/10;
			transform.localScale = new Vector3(xValue, 0, zValue);
		}
	
	}

}
