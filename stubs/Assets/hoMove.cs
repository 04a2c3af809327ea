// Stand-in for the waypoint kit's mover: moves along pathContainer's waypoints at its speed while enabled.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public PathManager pathContainer;
	public float speed = 5f;
	// While set, the object waits at the fifth waypoint.
	public bool isStopAtFifthPoint;
	// The waypoint being approached; past the last one the object stays where it is.
	public int currentPoint;

	void Update () {
		if (!pathContainer) {
			return;
		}
		Transform[] points = pathContainer.waypoints;
		if (currentPoint >= points.Length) {
			return;
		}
		Vector3 target = points[currentPoint].position;
		if (Vector3.Distance(transform.position, target) > 0.01f) {
			transform.LookAt(target);
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
		if (Vector3.Distance(transform.position, target) <= 0.01f && !(isStopAtFifthPoint && currentPoint == 4)) {
			currentPoint++;
		}
	}

	public void ChangeSpeed (float newSpeed) {
		speed = newSpeed;
	}
}
