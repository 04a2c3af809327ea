// Stand-in for the tilt kit's accelerometer calibrator: Calliberate() takes the current tilt as neutral.
using UnityEngine;

public static class AccelerometerCalibrator {

	static Vector3 neutral;

	public static void Calliberate () {
		neutral = Input.acceleration;
	}

	// The tilt away from neutral.
	public static Vector3 CalliberatedInput {
		get { return Input.acceleration - neutral; }
	}
}
