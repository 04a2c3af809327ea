/*
 * Shows the fade object at 4.5 seconds and starts loading the main menu scene asynchronously at
 * 5.6 seconds. The asyncvar check keeps that load from starting twice.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	AsyncOperation asyncvar;
	public GameObject fadeOutGO;
	// Use this for initialization
	void Start () {
		Invoke("LoadMainMenu",5.6f);
		Invoke("ShowFade",4.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ShowFade()
	{
		fadeOutGO.SetActive(true);
	}
	void LoadMainMenu()
	{
		if(asyncvar == null)
			LoadLevel("MainMenu_New_backup");
	}

	public void LoadLevel(string name){
		
		asyncvar = Application.LoadLevelAsync(name);
		StartCoroutine(Load());
	}
	IEnumerator Load(){
		
		yield return asyncvar;
		
	}
}
