/*
 * Orbits the object around Target about the world up axis, RotationFactor degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public Transform Target;
	public float RotationFactor = 5.0f;

	void LateUpdate() 
	{
		if(Target != null)
		{
			this.gameObject.transform.RotateAround(Target.position, Vector3.up, (RotationFactor  * Time.deltaTime) );
		}
	}
}
