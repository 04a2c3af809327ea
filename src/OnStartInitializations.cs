using UnityEngine;

public class OnStartInitializations : MonoBehaviour {

	// Use this for initialization
	
	void Awake()
	{
		// Undoes a paused timeScale that a previous scene may have left behind.
		Time.timeScale =1f;
		FPSInputController.firstFire = false;
		
		if(PlayerPrefs.GetString("AdsFree")=="False")
		{
		}
	}
	
	void Start () {
		AudioListener.pause =false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
