/*
 * Handles the mission panel on the level map. Escape closes the panel or returns to the GameStore
 * scene. The play button starts an asynchronous load of LevelToBeLoaded, which LevelPlaneFuncs
 * sets when a mission is picked.
 */
using UnityEngine;
using System.Collections;

public class LevelController : MonoBehaviour 
{
	public GameObject MissionPanel;
	public static string LevelToBeLoaded;
	private AsyncOperation asyncvar;
	public GameObject mapUpperLayer;
	public GameObject loadingTex;
	public GameObject missionDescText;
	public GameObject playBtn;
	public AudioClip buttonClickSound;
	void Start () 
	{
	}
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(MissionPanel.activeInHierarchy)
			{
				CrossClicked();
			}
			else
			{
				Application.LoadLevel("GameStore");
			}
		}
	}
	public void CrossClicked()
	{
		// Once a load has started, asyncvar is set, so the panel can no longer be closed.
		if(asyncvar == null)
		{
			MissionPanel.SetActive(false);
			mapUpperLayer.SetActive(false);
		}
	}
	public void PlayBtnClicked()
	{
		ClickSound();
		LoadThisLevel(LevelToBeLoaded);
		missionDescText.SetActive(false);
		playBtn.SetActive(false);
		loadingTex.SetActive(true);
	}
	void ClickSound()
	{
		// Sound plays only when the stored SoundOn string is exactly "True".
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClickSound, 2.0f);
		}
	}
    public void LoadThisLevel(string name)
	{
		asyncvar = Application.LoadLevelAsync(name);
		StartCoroutine(Load());
	}
	IEnumerator Load()
	{
		yield return asyncvar;
	}
}
