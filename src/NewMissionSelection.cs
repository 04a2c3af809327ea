/*
 * Runs the mission selection screen. Button handlers store a 1-based SelectedMission and unlock
 * Start only if the previous mission's clear flag is in PlayerPrefs. MissionSelectorChange shows
 * the image, number and text for the current mission. PlayMission starts an async scene load named
 * after the mission. While that load exists, Update draws its progress and Back, Escape and
 * repeated starts are ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NewMissionSelection : MonoBehaviour {
	
	/// <summary>
	/// One-based: every per-mission array is read at SelectedMission-1, so mission 1 uses element
	/// 0.
	/// </summary>
	public int SelectedMission =1;
	public GameObject[] selectorsOfLevels;
	public Sprite[] missionsLargeSprites;
	public Sprite[] missionNoSprites;
	public string[] MissionDescriptions;
	public Image MissionLargeGO;
	public Image MissionNo;
	public Text MissionDescText;
	public Button StartButton;
	
	/// <summary>
	/// Null until a load starts. Its presence is the only guard against leaving the screen or
	/// starting a second load.
	/// </summary>
	private AsyncOperation asyncvar;

	public GameObject LoadingGOFull;
	public Text Loadingtext;
	public Image LoadingBar;
	public GameObject MajorGO;
	public GameObject loadingTexture;
	public AudioClip buttonClick;
	public GameObject BGMusicGO;
	// Use this for initialization
	void Start () {

		// Runs with the default SelectedMission of 1, so the first selector and the first
		// mission's sprites show on entry.
		MissionSelectorChange();

		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			BGMusicGO.SetActive(true);
		}
		// Hides the banner only on Android when the "AdsFree" preference is exactly "False".
		if(PlayerPrefs.GetString("AdsFree")=="False" && Application.platform == RuntimePlatform.Android)
		{
			 AdsManager.SharedObject().HideBanner();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(asyncvar !=null)
		{
			// Progress is truncated, not rounded. A progress of 0.456 becomes 45.6, then 45, shown
			// as "45%", and the bar's x scale becomes 0.45.
			double percent = asyncvar.progress *100;
			percent = (int)percent;
			
			
			Loadingtext.text = percent.ToString() + "%";
			LoadingBar.rectTransform.localScale =new Vector3((float)percent/100,LoadingBar.rectTransform.localScale.y,LoadingBar.rectTransform.localScale.y);
			
			
		}
		
		// Escape leaves for the Store scene only while no mission load is in progress.
		if(Input.GetKeyUp(KeyCode.Escape) && asyncvar ==null)
		{
			Application.LoadLevel("Store");
			clickSound();
		}
	}

	/// <summary>
	/// Mission 1 is never locked. Every select handler also records that the mission help has been
	/// seen.
	/// </summary>
	public void level1Select()
	{
		clickSound();
		SelectedMission =1;
		StartButton.interactable = true;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level2Select()
	{
		clickSound();
		SelectedMission =2;
		// Comparison is case-sensitive against lowercase "true". For mission N it reads the flag
		// for mission N-1, so mission 2 needs "level1Clear".
		if(PlayerPrefs.GetString("level1Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level3Select()
	{
		clickSound();
		SelectedMission =3;
		if(PlayerPrefs.GetString("level2Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level4Select()
	{
		clickSound();
		SelectedMission =4;
		if(PlayerPrefs.GetString("level3Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level5Select()
	{
		clickSound();
		SelectedMission =5;
		if(PlayerPrefs.GetString("level4Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level6Select()
	{
		clickSound();
		SelectedMission =6;
		if(PlayerPrefs.GetString("level5Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	public void level7Select()
	{
		clickSound();
		SelectedMission =7;
		if(PlayerPrefs.GetString("level6Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level8Select()
	{
		clickSound();
		SelectedMission =8;
		if(PlayerPrefs.GetString("level7Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void level9Select()
	{
		clickSound();
		SelectedMission =9;
		if(PlayerPrefs.GetString("level8Clear")=="true") StartButton.interactable = true;
		else StartButton.interactable = false;
		PlayerPrefs.SetString("MissionHelpDone","True");
	}
	
	public void MissionSelectorChange()
	{
		// Hides every selector, then shows only the one for the current mission.
		for(int i=0; i<selectorsOfLevels.Length; i++)
		{
			selectorsOfLevels[i].SetActive(false);
		}
		selectorsOfLevels[SelectedMission-1].SetActive(true);
		
		
		// Turning each object off and back on makes Unity run its disable and enable callbacks
		// again before the new content is assigned.
		MissionLargeGO.gameObject.SetActive(false);
		MissionLargeGO.gameObject.SetActive(true);
		MissionLargeGO.sprite =missionsLargeSprites[SelectedMission-1];
		
		MissionNo.gameObject.SetActive(false);
		MissionNo.gameObject.SetActive(true);
		MissionNo.sprite =missionNoSprites[SelectedMission-1];
		
		
		MissionDescText.gameObject.SetActive(false);
		MissionDescText.gameObject.SetActive(true);
		MissionDescText.text = MissionDescriptions[SelectedMission-1];
		
	}
	
	public void LoadLevel(string name)
	{
		asyncvar = Application.LoadLevelAsync(name);
		StartCoroutine(Load());
	}
	
	/// <summary>
	/// Only yields until the async operation finishes. Progress display is handled in Update.
	/// </summary>
	IEnumerator Load()
	{
		yield return asyncvar;
		
	}
	
	public void PlayMission()
	{
		if(asyncvar ==null)
		{
			
			// The scene name is built from the number, so mission 3 loads "Level3".
			LoadLevel("Level"+ SelectedMission);
			
			LoadingGOFull.SetActive(true);
			loadingTexture.SetActive(true);
			
			// Hides the selection UI and shows the loading panel, so no further selection input
			// reaches this screen.
			MajorGO.SetActive(false);
			StartButton.gameObject.SetActive(false);
			MissionDescText.gameObject.SetActive(false);
			
			clickSound();
			
		}
		
	}
	
	
	public void BackClicked()
	{
		if(asyncvar ==null)
		{
			Application.LoadLevel("Store");
			clickSound();
		}
	}
	
	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True") 
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		}
	}
}
