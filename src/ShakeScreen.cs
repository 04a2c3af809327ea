/*
 * While shake is positive and any object tagged EnemyRoot exists, jitters the local z by up to
 * shakeAmount and counts shake down at decreaseFactor per second; otherwise it snaps back to the
 * origin.
 */
using UnityEngine;

public class ShakeScreen : MonoBehaviour {
	public Camera camera;
	public float shake = 1.0f;
	public float shakeAmount=0.7f;
	public float decreaseFactor=1.0f;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		if (shake>0 && GameObject.FindGameObjectsWithTag ("EnemyRoot").Length>0) {
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y,  Random.insideUnitSphere.z * shakeAmount);
			shake -= Time.deltaTime * decreaseFactor;
		} else {
			shake =0;
			transform.localPosition = new Vector3(0,0,0);
		}
	}
}
