using UnityEngine;

public class FirstTimeChecker : MonoBehaviour {
	public GameObject checker;
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey ("FirstTime")) {
			checker.SetActive (true);
			Invoke("DestroyMe",2.0f);
		}
		else
			DestroyMe ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void DestroyMe()
	{
		Destroy (this.gameObject);
	}
}
