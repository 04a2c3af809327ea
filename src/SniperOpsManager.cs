/*
 * Runs the operations menu: Start turns the saved level number into a cleared-levels flag, sets
 * first-run defaults and shows only the current level's button. Each OP handler saves its level to
 * PlayerPrefs and loads the mission scene asynchronously, and Update draws that load's progress.
 * Each load path here checks asyncvar before calling LoadLevel, so once a load starts no second
 * one begins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SniperOpsManager : MonoBehaviour {

	public GameObject halfLineRightOps, halfLineLeftOps;
	public GameObject blackImageLoading;
	public GameObject loadingText;
	AsyncOperation asyncvar;
	public GameObject BGmusicGO,loadingClickMusic;
	public GameObject[] AllLevelButtons;
	public Image LoadingBar;

	// Use this for initialization
	void Start () {
		Time.timeScale =1.0f;

		/* complete all levels condition to make then butter fly birds ops*/
		if(PlayerPrefs.GetInt("LevelLoadNow") + 1 == 6)
		{
			PlayerPrefs.SetInt("AllLevelsClear",1);
		}
		else if(PlayerPrefs.GetInt("LevelLoadNow") + 1 == 8)
		{
			PlayerPrefs.SetInt("AllLevelsClear",2);
		}
		else if(PlayerPrefs.GetInt("LevelLoadNow") + 1 >= AllLevelButtons.Length+1)
		{
			PlayerPrefs.SetInt("AllLevelsClear",2);
		}






		// First-run defaults are level 1 with nothing cleared, and Save writes them out at once.
		if(!PlayerPrefs.HasKey("AllLevelsClear"))
		{
			
			PlayerPrefs.SetInt("AllLevelsClear",0);
			PlayerPrefs.SetInt("LevelLoadNow",1);
			PlayerPrefs.Save();
		}

		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			BGmusicGO.SetActive(true);
		}
		for(int i =0 ; i<AllLevelButtons.Length;i++)
		{
			AllLevelButtons[i].SetActive(false);
		}
		// LevelLoadNow must be from 1 to AllLevelButtons.Length; saved level 3, for example, shows
		// the button at index 2.
		AllLevelButtons[PlayerPrefs.GetInt("LevelLoadNow")-1].SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {

		if ( Input.GetKeyUp(KeyCode.Escape) && asyncvar == null) {
			LoadLevel("Store");
		}
		if(asyncvar != null)
		{
			var loadedPercent = (asyncvar.progress*100);
			loadedPercent = (int) loadedPercent;

			// progress runs from 0 to 1, so it maps straight onto fillAmount.
			LoadingBar.GetComponent<Image>().fillAmount = asyncvar.progress;

		}

	}

	public void OpsSelected()
	{
		halfLineLeftOps.SetActive(true);
		halfLineRightOps.SetActive(true);
		blackImageLoading.SetActive(true);
		loadingText.SetActive(true);

	}

	public void OP1Load()
	{
		// Only OP1 and OP2 play the click sound, and only when MusicOn holds the exact string
		// "True".
		if(loadingClickMusic && PlayerPrefs.GetString("MusicOn") == "True")
		{
			loadingClickMusic.SetActive(true);
		}
		PlayerPrefs.SetInt("LevelLoadNow",1);
		PlayerPrefs.SetString("FirstTimeInstall","False");
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP2Load()
	{
		if(loadingClickMusic && PlayerPrefs.GetString("MusicOn") == "True")
		{
			loadingClickMusic.SetActive(true);
		}
		PlayerPrefs.SetInt("LevelLoadNow",2);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP3Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",3);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP4Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",4);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP5Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",5);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP6Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",6);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP7Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",7);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP8Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",8);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP9Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",9);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void OP10Load()
	{
		PlayerPrefs.SetInt("LevelLoadNow",10);
		PlayerPrefs.Save();
		if(asyncvar == null)
			LoadLevel("MiddleEastScene");
	}
	public void backToStore()
	{
		if(asyncvar == null)
		{
			LoadLevel("Store");
		}
	}
	public void LoadLevel(string name){

		// asyncvar is set before the coroutine starts, and the null checks elsewhere rely on that
		// to block a second load.
		asyncvar = Application.LoadLevelAsync(name);
		StartCoroutine(Load());
	}
	IEnumerator Load(){

		yield return asyncvar;

	}
}
