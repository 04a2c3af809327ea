// Stand-in for the waypoint kit's mover: moves along pathContainer's waypoints at its speed while enabled.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public PathManager pathContainer;
	public float speed = 5f;
	// While set, the object waits at the fifth waypoint.
	public bool isStopAtFifthPoint;
	// The waypoint being approached; past the last one the object stays where it is.
	public int currentPoint;
	// The mover's own place along the path, taken from the object when it is switched on or given a new path.
	PathManager path;
	Vector3 place;

	void OnEnable () {
		path = pathContainer;
		place = transform.position;
	}

	void Update () {
		if (!pathContainer) {
			return;
		}
		if (pathContainer != path) {
			OnEnable();
		}
		Transform[] points = pathContainer.waypoints;
		transform.position = place;
		if (currentPoint >= points.Length) {
			return;
		}
		Vector3 target = points[currentPoint].position;
		if (Vector3.Distance(place, target) > 0.01f) {
			transform.LookAt(target);
			transform.position = place = Vector3.MoveTowards(place, target, speed * Time.deltaTime);
		}
		if (Vector3.Distance(place, target) <= 0.01f && !(isStopAtFifthPoint && currentPoint == 4)) {
			currentPoint++;
		}
	}

	public void ChangeSpeed (float newSpeed) {
		speed = newSpeed;
	}
}
