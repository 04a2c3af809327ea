using UnityEngine;

public class SirenSound : MonoBehaviour {
	public AudioClip siren;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString ("SoundOn")=="True" && FPSInputController.firstFire) {
			 // Schedules a new call every frame while the condition holds, so SirenStart can run
			 // many times.
			 Invoke ("SirenStart",1f);
		}

	}

	void SirenStart () {
		GetComponent<AudioSource>().enabled=true;
		// The object removes itself after twice the clip length, which ends the repeated calls.
		Destroy (gameObject, siren.length*2);
	}
}
