/*
 * Runs the main menu. It sets default PlayerPrefs for ads, cash, sound and music, shows on or off
 * icons for the sound and music settings, and shows a loading screen before the main canvas.
 * Escape, the button handlers and the settings toggle switch between the main, exit, information
 * and settings views, while play, store and quit leave the menu. Each handler plays the click
 * sound first, and the toggles save their new value straight away.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class menu : MonoBehaviour {

    public GameObject NormalCanvas;
    public GameObject loadingTex;
    public GameObject exitDialogueCanvas;
    public GameObject informationCanvas;

    bool isQuit;
    bool SoundOn;
    bool MusicOn;

    public GameObject SoundOnGO;
    public GameObject SoundOffGO;
    public GameObject MusicOnGO;
    public GameObject MusicOffGO;

    public GameObject BGMusicGO;
    
    bool isInfo;

    public AudioClip buttonClick;

    bool EscPressAllowed;

    bool settingAreOn;

    public GameObject swipeGO;
    public Animator fader;
	/// <summary>
	/// Static, so it stays false on later loads of the menu in the same run; only the first load
	/// shows the five-second loading screen.
	/// </summary>
	public static bool firstTimeGameStart = true;

	public GameObject moreAppsGO;
	public GameObject shareGO;
	public GameObject InfoGO;
	public GameObject adsGO;

        void Awake()
        {
            // Clears any global audio pause so that menu sounds can play.
            AudioListener.pause = false;

            

            if (!PlayerPrefs.HasKey("AdsFree"))
            {
                PlayerPrefs.SetString("AdsFree", "False");
            }

            if (!PlayerPrefs.HasKey("TotalCash"))
            {
                PlayerPrefs.SetInt("TotalCash", 0);
            }



        }
        // Use this for initialization
        void Start()
        {
            // GetString returns an empty string for a missing key, so a first launch stores True
            // for both settings; the checks below then read the stored value.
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


            // Only the exact strings True and False change the flags and icons. Any other stored
            // value leaves both flags false and the icons as they were in the scene.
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

            // Writes the defaults to disk now rather than at application quit.
            PlayerPrefs.Save();

            BGMusicGO.SetActive(MusicOn);





            if (!PlayerPrefs.HasKey("AdsFree"))
            {
                PlayerPrefs.SetString("AdsFree", "False");
            }
			

			// On the first start the main canvas appears after 5 seconds; on later returns to the
			// menu it appears at once.
			if (firstTimeGameStart   )
			{
				firstTimeGameStart = false;
				Invoke("loadingDone", 5);
			}
            else
            {
                loadingDone();
            }
        }

        /// <summary>
        /// Escape handling is switched on only here, so the key does nothing while the loading
        /// screen is up.
        /// </summary>
        void loadingDone()
        {
            loadingTex.SetActive(false);
            NormalCanvas.SetActive(true);
            EscPressAllowed = true;
        }

        // Update is called once per frame
        void Update()
        {
            // Escape toggles the exit dialog, with isQuit tracking whether the dialog is shown.
            // While the information view is open, Escape closes that view instead.
            if (Input.GetKeyUp(KeyCode.Escape) && !isInfo && EscPressAllowed)
            {
                isQuit = !isQuit;
                if (isQuit)
                {
                    NormalCanvas.SetActive(false);
                    exitDialogueCanvas.SetActive(true);
                }
                else
                {
                    exitDialogueCanvas.SetActive(false);
                    NormalCanvas.SetActive(true);
                }

            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isInfo && EscPressAllowed)
            {
                InfoBackPressed();

            }
        }
        void OnGUI()
        {

        }



        public void PlayClicked()
        {
            clickSound();
            SelectionLevel.imageCount = 1;

            // Loads the scene by name, so a scene called MissionSelection must be in the build.
            Application.LoadLevel("MissionSelection");
        }

        /// <summary>
        /// Flips the music flag, swaps the icons, turns the background music object on or off, and
        /// saves the new value immediately.
        /// </summary>
        public void ToggleMusic()
        {
            clickSound();
            print("ToggleMusic");
            MusicOn = !MusicOn;
            MusicOffGO.SetActive(!MusicOn);
            MusicOnGO.SetActive(MusicOn);

            BGMusicGO.SetActive(MusicOn);
            if (MusicOn == false)
            {
                PlayerPrefs.SetString("MusicOn", "False");
            }
            else if (MusicOn == true)
            {
                PlayerPrefs.SetString("MusicOn", "True");
            }
            PlayerPrefs.Save();

        }

        /// <summary>
        /// Only updates the icons and the stored value. clickSound and the other scripts here read
        /// SoundOn each time they play, so the change takes effect without further calls.
        /// </summary>
        public void ToggleSound()
        {
            clickSound();
            print("ToggleSound");
            SoundOn = !SoundOn;
            SoundOnGO.SetActive(SoundOn);
            SoundOffGO.SetActive(!SoundOn);
            if (SoundOn == false)
            {
                PlayerPrefs.SetString("SoundOn", "False");
            }
            else if (SoundOn == true)
            {
                PlayerPrefs.SetString("SoundOn", "True");
            }
            PlayerPrefs.Save();

        }
        public void ShareClicked()
        {
            clickSound();

        }

        public void MoreAppsClicked()
        {
            clickSound();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
		}

        public void InfoClicked()
        {
            clickSound();
            isInfo = true;
            NormalCanvas.SetActive(false);
            informationCanvas.SetActive(true);

        }
        public void InfoBackPressed()
        {
            clickSound();
            isInfo = false;
            informationCanvas.SetActive(false);
            NormalCanvas.SetActive(true);

        }

        /// <summary>
        /// While the settings panel is open, a click only closes it; the store loads only when
        /// settings are closed.
        /// </summary>
        public void StoreBtnClicked()
        {
            clickSound();
            if (!settingAreOn)
            {
                clickSound();
                Application.LoadLevel("Store");

            }
            else
            {
                SettingOff();
            }
        }

        public void RemoveAdClicked()
        {
            clickSound();
        }

        public void YesQuit()
        {
            clickSound();
            Application.Quit();
        }
        public void NoQuit()
        {
            clickSound();
            // Resetting isQuit keeps it in step with the dialog, so the next Escape opens the
            // dialog again.
            isQuit = false;
            exitDialogueCanvas.SetActive(false);
            NormalCanvas.SetActive(true);

        }

        /// <summary>
        /// Plays through the AudioSource on this object at a volume scale of 2, and only when
        /// SoundOn is stored as True.
        /// </summary>
        public void clickSound()
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            }
        }

        public void settingsClicked()
        {
            // Opening shows the panel and sets each icon pair from the current flags, so only one
            // icon of each pair is visible.
            settingAreOn = !settingAreOn;

            if (settingAreOn)
            {
                swipeGO.SetActive(true);
                SoundOnGO.SetActive(SoundOn);
                SoundOffGO.SetActive(!SoundOn);

                MusicOffGO.SetActive(!MusicOn);
                MusicOnGO.SetActive(MusicOn);

                moreAppsGO.SetActive(true);
                shareGO.SetActive(true);
                InfoGO.SetActive(true);
                adsGO.SetActive(true);
            }
            else
            {
                SettingOff();
            }
        }

        /// <summary>
        /// Hides the whole panel, including all four sound and music icons, and clears settingAreOn
        /// so that the next settings click opens it again.
        /// </summary>
        public void SettingOff()
        {
            settingAreOn = false;
            moreAppsGO.SetActive(false);
            shareGO.SetActive(false);
            InfoGO.SetActive(false);
            adsGO.SetActive(false);

            SoundOnGO.SetActive(false);
            SoundOffGO.SetActive(false);

            MusicOffGO.SetActive(false);
            MusicOnGO.SetActive(false);

            swipeGO.SetActive(false);


        }
}
