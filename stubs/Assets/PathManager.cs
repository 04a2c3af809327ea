// Stand-in for the waypoint kit's path: its children, in order, are the waypoints.
using UnityEngine;

public class PathManager : MonoBehaviour {

	public Transform[] waypoints {
		get {
			Transform[] points = new Transform[transform.childCount];
			for (int i = 0; i < points.Length; i++) {
				points[i] = transform.GetChild(i);
			}
			return points;
		}
	}
}
