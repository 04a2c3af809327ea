using UnityEngine;

public class TargetIndicatorScript : MonoBehaviour {
    public float Speed;
    float distance;
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, Speed * Time.deltaTime);
        distance = Vector3.Distance(transform.position, GameObject.Find("Player").transform.position);
        // Scale is 0.045 per unit of distance: at 100 units x and y become 4.5, and z is kept.
        transform.localScale = new Vector3(0.045f * distance, 0.045f * distance, transform.localScale.z);
    }
}
