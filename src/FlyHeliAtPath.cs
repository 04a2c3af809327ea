/*
 * Flies a helicopter through targetPoints in order. It first climbs straight up until it is within
 * 1 unit of point 0. It then turns toward each later point and moves there by Rigidbody once a
 * forward raycast has hit an object tagged "HelIForwardPoint". Reaching point 1 ends the game as a
 * failed mission.
 */
using UnityEngine;

public class FlyHeliAtPath : MonoBehaviour {
	public GameObject[] targetPoints;
	public float heliMovmentSpeed;
	public int currentPoint;
	public GameObject actualHeli;
	private bool moveTrue;
	public GameObject BaseCommanderInfo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flight ends at the last point: the heli stays there.
		if (currentPoint == targetPoints.Length) {
			return;
		}
		if (currentPoint == 0) {
			transform.Translate(0,Time.deltaTime*2,0);
		} else {
			// A Slerp factor of deltaTime turns the nose a fraction of the remaining angle each
			// frame, so the turn slows as it lines up.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPoints [currentPoint].transform.position - transform.position), Time.deltaTime * 1f);
		
			Vector3 translated_position = transform.TransformDirection (0, 0, heliMovmentSpeed); 
			// moveTrue is never cleared, so once it is set the heli keeps moving.
			if (moveTrue) {
				GetComponent<Rigidbody> ().MovePosition (new Vector3 (GetComponent<Rigidbody> ().position.x, GetComponent<Rigidbody> ().position.y, GetComponent<Rigidbody> ().position.z) + translated_position * Time.deltaTime);
				BaseCommanderInfo.SetActive(true);
			}
		}
		
		// The check runs after moving, so after the last point the index equals
		// targetPoints.Length and the next frame returns early.
		if(Vector3.Distance(transform.position, targetPoints[currentPoint].transform.position) <1f){
			
			currentPoint ++;
			
		}
		Vector3 rayDirection1 = transform.forward;
		RaycastHit hit1;
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.3f, 0)   , rayDirection1, out hit1)) {
			Vector3 hit_point = hit1.point - transform.position;
			Vector3 d1 = Vector3.Reflect (hit_point, hit1.normal);
			Debug.DrawLine (transform.position, hit1.point, Color.red);
			Debug.DrawRay (hit1.point, d1, Color.green);
			    print(hit1.collider.tag);
			if (hit1.collider.tag == "HelIForwardPoint")		
				moveTrue = true;	
		}
		if (Vector3.Distance (gameObject.transform.position, targetPoints[1].transform.position) < 1f) {
			GameController.isGameOver = true;
			GameController.isMissionFailedUnKilled = true;
		}

	}
}
