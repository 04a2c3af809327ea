using UnityEngine;

public class StartHeli : MonoBehaviour {

	public GameObject topFan,backFan;
	public float speedTopFan,speedBackFan;
	public bool activeMyRootSound =true;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("SoundOn") == "True" && activeMyRootSound)
		{
			transform.root.gameObject.GetComponent<AudioSource>().enabled =true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		topFan.transform.Rotate(0, speedTopFan,0);
		backFan.transform.Rotate(speedBackFan,0, 0);
	}
}
