/*
 * Runs the main menu scene. Start reads the sound and music settings from PlayerPrefs, defaults
 * unset ones to "True", and sets the on/off icons, transition sounds and background music to
 * match. Button handlers and the Escape key in Update switch between the main, settings, info and
 * exit panels, hiding the hero model wherever the main panel is hidden. The toggles write their
 * new state straight back to PlayerPrefs. Play fades the screen out and loads the Store scene one
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

	public AudioClip buttonClick;

    public GameObject mainMenuPanel;
	public GameObject settingPanel;
	public GameObject lineUpGO;
	public GameObject lineDownGO;
    public GameObject [] forFaderAnimationGO;
    public GameObject settingText;
    public GameObject SoundOnGO;
	public GameObject SoundOffGO;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;
	public GameObject BGMusicGO;
	public GameObject infoPanel;
	public GameObject ExitPanel;
	bool isQuit = false;
	bool isSetting = false;

    /// <summary>
    /// Static fields keep their values across scene loads, so they hold for the whole app run.
    /// </summary>
    public static bool firstTimeGameStart = true;
    public static bool callAdmobInt = true;

    public GameObject TransitionSoundsetting;
    public GameObject TransitionSoundexit;

	/// <summary>
	/// These mirror the "SoundOn" and "MusicOn" preferences, and they stay true unless the stored
	/// text is exactly "False".
	/// </summary>
	private bool SoundOn = true;
	private bool MusicOn = true;

	public static bool firstTimeInMenu = true;

	public GameObject FadeOutGO;
    public GameObject FadeInGO;

	public GameObject HeroGO;
	public AnimationClip HeroFromSitToStandAnim;
	public AnimationClip HeroIdleAnim; 

	public GameObject removeAdConfirmationDialogue;



	void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1;
        AudioListener.pause = false;

        // An unset preference gets "True" here, so one of the branches below matches it on a first
        // run.
        if (PlayerPrefs.GetString("SoundOn") == string.Empty)
        {
            PlayerPrefs.SetString("SoundOn", "True");
            SoundOn = true;
        }
        if (PlayerPrefs.GetString("MusicOn") == string.Empty)
        {
            PlayerPrefs.SetString("MusicOn", "True");
            MusicOn = true;
        }

        if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn = true;
			SoundOffGO.SetActive(false);
			SoundOnGO.SetActive(true);
		}

		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn = false;
			SoundOnGO.SetActive(false);
			SoundOffGO.SetActive(true);
		}

		if (PlayerPrefs.GetString("MusicOn") == "True") 
		{
			MusicOn = true;
			MusicOffGO.SetActive(false);
			MusicOnGO.SetActive(true);
		}

		if (PlayerPrefs.GetString("MusicOn") == "False") 
		{
			MusicOn = false;
            MusicOnGO.SetActive(false);
			MusicOffGO.SetActive(true);
		}
        PlayerPrefs.Save();

		// This sets the icons again from the fields. It covers stored text that is neither "True"
		// nor "False", which leaves both fields at true. For example, a stored "False" for sound
		// hides SoundOnGO and both transition sound objects.
		SoundOnGO.SetActive (SoundOn);
		SoundOffGO.SetActive (!SoundOn);
		MusicOffGO.SetActive (!MusicOn);
		MusicOnGO.SetActive (MusicOn);
        TransitionSoundsetting.SetActive(SoundOn);
        TransitionSoundexit.SetActive(SoundOn);
        BGMusicGO.SetActive(MusicOn);

        if (!PlayerPrefs.HasKey ("AdsFree")) 
		{
			PlayerPrefs.SetString ("AdsFree", "False");
		}
		// The banner shows only on Android and only while "AdsFree" is the text "False".
		if (PlayerPrefs.GetString ("AdsFree") == "False" && Application.platform == RuntimePlatform.Android) 
		{
			AdsManager.SharedObject ().ShowBanner ();
		}

		// Invoke finds the method by its name string, so renaming FadeOutGOOff breaks this call
		// without any compile error.
		Invoke ("FadeOutGOOff" , 1.0f);
	}

	void FadeOutGOOff()
	{
        FadeOutGO.SetActive(false);
	}

	void Update () 
	{
		// Each branch fires only when exactly one of the four panels is active, so Escape does
		// nothing if two are active at once. Escape goes from settings to main, from info back to
		// settings, from main to the exit dialogue, and from the exit dialogue back to main.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (settingPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
			{
				SettingsOff ();

				if (HeroGO) 
				{
					HeroGO.SetActive (true);
				}

			} 

			else if (!settingPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
				{
					InfoCancelClicked ();
				} 

			else if (mainMenuPanel.activeInHierarchy && !settingPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !ExitPanel.activeInHierarchy)
				{
					ExitDialogueShow ();

					if (HeroGO) 
					{
						HeroGO.SetActive (false);
					}

				} 

				else if (ExitPanel.activeInHierarchy && !mainMenuPanel.activeInHierarchy && !infoPanel.activeInHierarchy && !settingPanel.activeInHierarchy)
					{
						ExitPanel.SetActive (false);
						mainMenuPanel.SetActive (true);

						if (HeroGO) 
						{
							HeroGO.SetActive (true);
						}
				}
		}
	}


	public void PlayClicked()
	{
        clickSound();

        SelectionLevel.imageCount = 1;

        // The one-second delay gives the fade-in time to play before LoadStore changes the scene.
        FadeInGO.SetActive (true);
        Invoke ("LoadStore" , 1.0f);

	}

	public void LoadStore()
	{
		// callAdmobInt is static and never reset in this class, so the interstitial can show at
		// most once per app run.
		if (callAdmobInt) 
		{
			if (PlayerPrefs.GetString ("AdsFree") == "False") 
			{
				AdsManager.SharedObject ().ShowAdmobInterstitial ();
			}
			callAdmobInt = false;
		}

		Application.LoadLevel("Store");
	}

    public void clickSound()
   {
      // This reads the saved preference, not the SoundOn field. Because ToggleSound calls it
      // before flipping the value, turning sound off still plays a click, and turning it on plays
      // none.
      if (PlayerPrefs.GetString("SoundOn") == "True")
      {
            // The AudioSource must be on this same GameObject. The click plays at twice the clip
            // volume.
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
      }
   }


	public void settingsClicked()
	{
        Invoke("SettingsPanelBtnsOnOn", 2.90f);

		clickSound();

        animationForward();

		mainMenuPanel.SetActive(false);
		settingPanel.SetActive(true);

		if (HeroGO) 
		{
            HeroGO.SetActive (false);
		}
	}

	public void SettingsOff()
	{
		// This turns back on the icon Animators that the toggles turn off, and it must run before
		// the panel switch.
		MusicSoundAnimatorOn ();
		SettingsPanelOff ();
	}

	void MusicSoundAnimatorOn()
	{
		MusicOffGO.GetComponent<Animator> ().enabled = true;
		MusicOnGO.GetComponent<Animator> ().enabled = true;
		SoundOnGO.GetComponent<Animator> ().enabled = true;
		SoundOffGO.GetComponent<Animator> ().enabled = true;
	}

    public void animationReverse()
    {
    }

    public void animationForward()
    {
        // Speed is set back to 1 before each Play, and every state name must match a state in that
        // object's Animator controller.
        lineUpGO.GetComponent<Animator>().speed = 1f;
        lineUpGO.GetComponent<Animator>().Play("LineUpMenu_Anim");

        lineDownGO.GetComponent<Animator>().speed = 1f;
        lineDownGO.GetComponent<Animator>().Play("LineDown_Anim");

        settingText.GetComponent<Animator>().speed = 1f;
        settingText.GetComponent<Animator>().Play("SettingsAnim");

        // Every entry in forFaderAnimationGO needs an Animator, or GetComponent returns null and
        // the loop throws.
        for (int i = 0; i < forFaderAnimationGO.Length; i++)
        {
            forFaderAnimationGO[i].GetComponent<Animator>().speed = 1f;
            forFaderAnimationGO[i].GetComponent<Animator>().Play("MenuSettingBtnFade_Anim");
        }
    }

    private void SettingsPanelOff()
	{
		settingPanel.SetActive(false);
		mainMenuPanel.SetActive(true);

		if (HeroGO) 
		{
			HeroGO.SetActive (true);
		}
	}

	public void MoreAppsClicked()
	{
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=QUATANOR+APPS+PTY+LTD");
	}

	public void ShareClicked()
	{
        clickSound();
        SocialNetworks.ShareURL("Mountain Sniper Shooting 3D ", "https://play.google.com/store/apps/details?id=com.quatanor.mountain.sniper.shooting");
	}

	public void ToggleSound()
	{
        clickSound();

		// The flip shows the opposite icon and also switches the transition sound objects. Their
		// Animators are turned off and stay off until MusicSoundAnimatorOn runs.
		SoundOn = !SoundOn;
		SoundOnGO.SetActive(SoundOn);

		SoundOnGO.GetComponent<Animator>().enabled = false;
		SoundOffGO.GetComponent<Animator>().enabled = false;

		SoundOffGO.SetActive(!SoundOn);

        TransitionSoundsetting.SetActive(SoundOn);
        TransitionSoundexit.SetActive(SoundOn);

        // The preference is saved and flushed right away, so the next Start reads the new state.
        if (!SoundOn)
		{
			PlayerPrefs.SetString ("SoundOn", "False");
		}
		else if (SoundOn)
		{
			PlayerPrefs.SetString ("SoundOn", "True");
		}

		PlayerPrefs.Save ();

	}

	public void ToggleMusic()
	{
        clickSound();
		// After the flip, MusicOffGO shows when music is now off, and the new value is saved
		// below.
		MusicOn = !MusicOn;

		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);

		MusicOffGO.GetComponent<Animator>().enabled = false;
		MusicOnGO.GetComponent<Animator>().enabled = false;

		// Start switches the whole GameObject, so this switches it as well as its AudioSource.
		if (BGMusicGO) 
		{
			BGMusicGO.SetActive (MusicOn);
			BGMusicGO.GetComponent<AudioSource> ().enabled = MusicOn;
		}

		if (!MusicOn)
		{
			PlayerPrefs.SetString ("MusicOn", "False");
		}
		else if (MusicOn)
		{
			PlayerPrefs.SetString ("MusicOn", "True");
		}

		PlayerPrefs.Save ();
	}

	void SettingsPanelBtnsOnOn()
	{
	}

	public void RemoveAdClicked()
	{
        clickSound();
	}

	public void RemoveAdConfirmation()
	{
		removeAdConfirmationDialogue.SetActive (true);
        clickSound();
	}

	public void RemoveAdCancel()
	{
		removeAdConfirmationDialogue.SetActive (false);
	}

	public void infoClicked()
	{
        clickSound();
		mainMenuPanel.SetActive(false);
		settingPanel.SetActive(false);
		infoPanel.SetActive(true);
		// This turns the icon Animators back on here as well, since the settings panel is left
		// without calling SettingsOff.
		MusicSoundAnimatorOn ();
	}

	public void InfoCancelClicked()
	{
        clickSound();
		// Cancel returns to the settings panel, not the main panel, which matches the Escape
		// handling in Update.
		mainMenuPanel.SetActive(false);
		infoPanel.SetActive(false);
		settingPanel.SetActive(true);
	}

	public void ExitDialogueShow()
	{
		mainMenuPanel.SetActive(false);
		ExitPanel.SetActive(true);

		if (HeroGO) 
		{
			HeroGO.SetActive (false);
		}
	}

	public void YesQuit()
	{
        clickSound();
		// Application.Quit has no effect in the Unity editor.
		Application.Quit ();
	}

	public void NoQuit()
	{
        clickSound();
		ExitPanel.SetActive(false);
		mainMenuPanel.SetActive(true);

		if (HeroGO) 
		{
			HeroGO.SetActive (true);
		}
	}
}
