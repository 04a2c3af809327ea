/*
 * Shows fadeInGO after 11 seconds, then at 12.1 seconds starts an asynchronous load of the
 * SplashScreen scene, guarded so that load starts only once.
 */
using UnityEngine;
using System.Collections;

public class QuatanorSplash : MonoBehaviour {
	AsyncOperation asyncvar;
	public GameObject fadeInGO;
	// Use this for initialization
	void Start () {
		Invoke("LoadSplashScreen",12.1f);
		Invoke ("ShowFade",11);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ShowFade () {
		fadeInGO.SetActive (true);

	}

	void LoadSplashScreen () {
		if (asyncvar == null) {
			LoadLevel ("SplashScreen");
		}
	}

	public void LoadLevel (string name)
	{
		asyncvar = Application.LoadLevelAsync (name);
		StartCoroutine (Load ());
	}

	IEnumerator Load ()
	{
		yield return asyncvar;
	}
}
