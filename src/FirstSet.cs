using UnityEngine;

public class FirstSet : MonoBehaviour {
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject tank;
	private bool isTrigger;

	// Use this for initialization
	void Start () {
		isTrigger = false;		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{ 
		enemy1.SetActive (true);
		enemy2.SetActive (true);
	}

}
