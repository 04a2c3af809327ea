/*
 * Drives the mission selection menu. It restores the selected mission from stored clear flags once
 * per session, eases this object toward that mission's image on every GUI pass, and draws
 * immediate-mode back, previous, next and play buttons. The arrow buttons step the static index
 * through Invoke, and the play button shows the loading visuals and starts an asynchronous scene
 * load. Once asyncvar is set, every button and the Escape shortcut are suppressed, so only one
 * load can start, and OnGUI then shows the load's progress as a percentage and a bar scale.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class SelectionLevel : MonoBehaviour
{
	/// <summary>
	/// Mission images in order, where image n belongs to mission n. Child 0 of an image is shown
	/// while the previous mission is not cleared, and image n-1 is the anchor the view eases
	/// toward.
	/// </summary>
	public Transform image1;
	public Transform image2;
	public Transform image3;
	public Transform image4;
	public Transform image5;
	public Transform image6;
	public Transform image7;
	public Transform image8;
	public Transform image9;
	public GUISkin myskin;
	public GameObject TextObj;
	public GameObject TextMisObj;
	public GameObject LoadingTexture;
	/// <summary>
	/// Set by LoadLevel and never cleared here; while it is non-null a scene load is under way, and
	/// it acts as the lock for all input below.
	/// </summary>
	AsyncOperation asyncvar;
	public Text Loadingtext;
	public Image LoadingBar;
	public Texture emptyProgressBar;
	public Texture fullProgressBar;
	public Texture loadingkaTexture;
	public GameObject LoadingGOFull;
	public GameObject BGMusicGO;
	public Font font;
	public AudioClip buttonClick;

	public GameObject mainCanvasText1;
	public GameObject mainCanvasText2;
	public GameObject major;


	/// <summary>
	/// Selected mission, from 1 to 9; because it is static it survives scene changes within a
	/// session, so the menu reopens on the last viewed mission.
	/// </summary>
	public static int imageCount=1;

	/// <summary>
	/// Static guard so the stored clear flags seed imageCount only on the first menu load of a
	/// session; later loads keep whatever mission the player last browsed to.
	/// </summary>
	public static bool isFirstTimeMenuLoaded = true;
	// Use this for initialization
	void Start ()
	{

		Time.timeScale = 1;
		// Orthographic size is half the visible height, so this fixes the visible width at 14
		// world units on any aspect ratio; e.g. 1920x1080 gives 14/1920*1080/2 = 3.9375.
		Camera.main.orthographicSize = ((float)14 / Screen.width) * Screen.height / 2;
		TextObj.GetComponent<Text> ().font = font;
		TextMisObj.GetComponent<Text> ().font = font;

		// Pref flags are compared exactly against the string True; any other stored value leaves
		// the music object as it is.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			BGMusicGO.SetActive (true);
		}
		AudioListener.pause = false;
		if (isFirstTimeMenuLoaded) {
			// The checks run in order and later ones overwrite earlier ones, so the index ends one
			// past the highest cleared level even with gaps; e.g. with only level3Clear set it
			// becomes 4. Clear flags must be lowercase true.
			if (PlayerPrefs.GetString ("level1Clear") == "true"){
				imageCount = 2;
			}
			if (PlayerPrefs.GetString ("level2Clear") == "true"){
				imageCount = 3;
			}
			if (PlayerPrefs.GetString ("level3Clear") == "true"){
				imageCount = 4;
			}
			if (PlayerPrefs.GetString ("level4Clear") == "true"){
				imageCount = 5;
			}
			if (PlayerPrefs.GetString ("level5Clear") == "true"){
				imageCount = 6;
			}
			if (PlayerPrefs.GetString ("level6Clear") == "true"){
				imageCount = 7;
			}
			if (PlayerPrefs.GetString ("level7Clear") == "true"){
				imageCount = 8;
			}
			if (PlayerPrefs.GetString ("level8Clear") == "true"){
				imageCount = 9;
			}
			isFirstTimeMenuLoaded = false;
		}
		
		
		
		print("level 1: " + PlayerPrefs.GetString ("level1Clear"));
		print("level 2: " + PlayerPrefs.GetString ("level2Clear"));
		print("level 3: " + PlayerPrefs.GetString ("level3Clear"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		print("prefrence"+PlayerPrefs.GetString ("level1Clear"));
		// Escape returns to the Store scene, but not once an asynchronous load has started, so two
		// loads never race.
		if (Input.GetKeyUp ((KeyCode.Escape))) {
			if(asyncvar==null)
			Application.LoadLevel ("Store");
		}
	}

	void OnGUI ()
	{
		GUI.skin = myskin;
		// Font size tracks screen width; a screen 1920 wide gives 1920/24 = 80.
		myskin.customStyles [4].fontSize = Screen.width / 24;
		
		// Back button in the top-left corner, a square 5% of screen width on each side; like every
		// button here it is drawn only while no load is running.
		if(asyncvar==null)
		if (GUI.Button (new Rect (Screen.width * 0.013f, Screen.height * 0.048f, Screen.width * 0.05f, Screen.width * 0.05f), "", myskin.customStyles [3])) {
			clickSound ();
			if(asyncvar==null)
			Application.LoadLevel ("Store");
		}
		// Only one imageCount branch matches per pass. It eases this object toward its target and,
		// where allowed, draws the play button at bottom right with a height of 233/256 of its
		// width.
		if (imageCount==1) {
			// Lerp with 7*deltaTime covers a fixed share of the remaining gap each pass, about
			// 0.117 at 60 frames per second, giving an ease-out. Mission 1 has no previous image,
			// so it anchors on image2 with an x offset of -16 instead of +16; its y and z offsets
			// match the other branches.
			transform.position = Vector3.Lerp (transform.position, image2.position - new Vector3 (16, 0.535f, 8.82f), 7f * Time.deltaTime);
			// Mission 1 is always playable, so its child 0 is hidden without checking any flag.
			image1.transform.GetChild (0).gameObject.SetActive (false);
			
			if(asyncvar==null)
			if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
				LoadingTexture.SetActive(true);
				LoadingGOFull.SetActive(true);
				clickSound ();
				mainCanvasText1.SetActive(false);
				mainCanvasText2.SetActive(false);
				major.SetActive(false);
				if(asyncvar==null)
				LoadLevel ("Level1");
			}
		}
		if (imageCount == 2) {
			transform.position = Vector3.Lerp (transform.position, image1.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			
			// Mission n is playable only when the level n-1 clear flag is exactly true; otherwise
			// child 0 of its image is shown and no play button is drawn. Missions 3 to 9 repeat
			// this pattern.
			if (PlayerPrefs.GetString ("level1Clear") == "true") {
				image2.transform.GetChild (0).gameObject.SetActive (false);
				// The play button turns on the loading visuals and hides the mission texts and
				// major before starting the load, so the screen changes on the same click.
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level2");
				}
			} else {
				image2.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 3) {
			transform.position = Vector3.Lerp (transform.position, image2.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level2Clear") == "true") {
				image3.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level3");
				}
			} else {
				image3.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 4) {
			transform.position = Vector3.Lerp (transform.position, image3.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level3Clear") == "true") {
				image4.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level4");
				}
			} else {
				image4.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 5) {
			transform.position = Vector3.Lerp (transform.position, image4.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level4Clear") == "true") {
				image5.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level5");
				}
			} else {
				image5.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 6) {
			transform.position = Vector3.Lerp (transform.position, image5.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level5Clear") == "true") {
				image6.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level6");
				}
			} else {
				image6.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 7) {
			transform.position = Vector3.Lerp (transform.position, image6.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level6Clear") == "true") {
				image7.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					LoadLevel ("Level7");
				}
			} else {
				image7.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 8) {
			transform.position = Vector3.Lerp (transform.position, image7.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level7Clear") == "true") {
				image8.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar ==null)
					LoadLevel ("Level8");
				}
			
			}else {
				image8.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
		
		if (imageCount == 9) {
			transform.position = Vector3.Lerp (transform.position, image8.position + new Vector3 (16, -0.535f, -8.82f), 7f * Time.deltaTime);
			if (PlayerPrefs.GetString ("level8Clear") == "true") {
				image9.transform.GetChild (0).gameObject.SetActive (false);
				if(asyncvar==null)
				if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f * 233 / 256), "", myskin.customStyles [2])) {
					LoadingTexture.SetActive(true);
					LoadingGOFull.SetActive(true);
					clickSound ();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar ==null)
					LoadLevel ("Level9");
				}
			
			}else {
				image9.transform.GetChild (0).gameObject.SetActive (true);
			}
		}

		// The right-hand arrow steps forward and is hidden on mission 9. The step runs through
		// Invoke with no delay, so imageCount changes outside this GUI pass. (120 / 60) is integer
		// division giving 2, so the arrow is twice as tall as it is wide.
		if (imageCount < 9) {
			if(asyncvar==null)
			if (GUI.Button (new Rect (Screen.width * 0.9f, Screen.height * 0.35f, Screen.width * 0.05f, Screen.width * 0.05f*(120 / 60)), "", myskin.customStyles [0])) {
				clickSound ();
				if(asyncvar==null)
				Invoke ("leftMove", 0f);
				
			}
		}
		// The left-hand arrow steps back and is hidden on mission 1, which keeps imageCount within
		// 1 to 9.
		if (imageCount >= 2) {
			if(asyncvar==null)
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.05f, Screen.width * 0.05f*(120 / 60)), "", myskin.customStyles [1])) {
				clickSound ();
				if(asyncvar==null)
				Invoke ("rightMove", 0f);
			}
		}

		// The mission title and briefing text are rewritten on every GUI pass to match the current
		// index.
		if (imageCount == 1) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 1 :";
			TextObj.GetComponent<Text>().text ="The northside security post of the enemy camp has to be cleared \nfor an easy security breach. Good Luck!";
		} else if (imageCount == 2) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 2 :";
			TextObj.GetComponent<Text>().text ="A convoy of 498 Brigade of enemy is passing through your area. \nEngage before it get vanished, Get maximum death toll.";
		} else if (imageCount == 3) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 3:";
			TextObj.GetComponent<Text>().text ="Enemy forces have occupied a village near the border and \nclaimed their control. Prove them wrong!";
		} else if (imageCount == 4) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 4:";
			TextObj.GetComponent<Text>().text ="Fresh cadets are being mobilised to the border, teach them the \nlesson of martyrdom!";
		}else if (imageCount == 5) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 5:";
			TextObj.GetComponent<Text>().text = "Enemy organised a Military Excercise in the middle of desert. \nThey are preparing for Attack. Make them pay for it.";
		}else if (imageCount == 6) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 6:";
			TextObj.GetComponent<Text>().text = "Enemy are busy in their yearly victory celebration event, its a \nperfect time for a surprise attack on the isolated unit.";
		} else if (imageCount == 7) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 7:";
			TextObj.GetComponent<Text>().text = "Enemy command center causing lots of damage, mission is to \ntake down the entire command center, Good Luck!";
		} else if (imageCount == 8) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 8:";
			TextObj.GetComponent<Text>().text = "Enemy forces plan to attack north side village area and take control, \nrip down their plan and kill them. Good Luck!";
		} else if (imageCount == 9) {
			
			TextMisObj.GetComponent<Text> ().text = "Mission 9:";
			TextObj.GetComponent<Text>().text = "Enemy forces capture your man; rescue him before they cross \nthe border and vanish.";
		}


		// While a load runs, shows its progress as a whole percentage and stretches the bar's x
		// scale to match.
		if (asyncvar != null) {
			// Truncates rather than rounds; e.g. a progress of 0.456 gives 45.6, shown as 45% with
			// an x scale of 0.45.
			double n = (asyncvar.progress) * 100;
			n = (int)n;
			Loadingtext.text = n.ToString () + "%";
			LoadingBar.rectTransform.localScale = new Vector3 (((float)n / 100), LoadingBar.rectTransform.localScale.y, LoadingBar.rectTransform.localScale.y);
		}
	}

	/// <summary>
	/// Plays the click only when the SoundOn pref is exactly True, at a volume scale of 2; this
	/// needs an AudioSource on the same object.
	/// </summary>
	public void clickSound ()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (buttonClick, 2);
		}
	}

	/// <summary>
	/// Advances one mission and stops at 9. CancelInvoke then drops any still-pending calls of this
	/// method, so queued duplicates do not step again.
	/// </summary>
	void leftMove ()
	{

		if (imageCount == 1) {
			imageCount = 2;
		
		} else if (imageCount == 2) {
			imageCount = 3;
		
		}else if (imageCount == 3) {
			imageCount = 4;
			
		}else if (imageCount == 4) {
			imageCount = 5;
			
		}else if (imageCount == 5) {
			imageCount = 6;
			
		}else if (imageCount == 6) {
			imageCount = 7;
			
		}else if (imageCount == 7) {
			imageCount = 8;
			
		}else if (imageCount == 8) {
			imageCount = 9;
			
		}else if (imageCount == 9) {
		}
		CancelInvoke ("leftMove");
	}
	
	/// <summary>
	/// Mirror of leftMove: steps back one mission, stops at 1, then cancels any pending duplicate
	/// calls.
	/// </summary>
	void rightMove ()
	{
		if (imageCount == 9) {
			imageCount = 8;
		} else if (imageCount == 8) {
			imageCount = 7;
		} else if (imageCount == 7) {
			imageCount = 6;
		} else if (imageCount == 6) {
			print ("right move");
			imageCount = 5;
		} else if (imageCount == 5) {
			imageCount = 4;
		}else if (imageCount == 4) {
			imageCount = 3;
		}else if (imageCount == 3) {
			imageCount = 2;
		}else if (imageCount ==2) {
			imageCount = 1;
		}else if(imageCount ==1) {
			
		}
		CancelInvoke ("rightMove");
	}
	
	
	
	
	/// <summary>
	/// Starts an asynchronous load of the named scene and stores the operation in asyncvar, which
	/// closes every input guard and turns on the progress display.
	/// </summary>
	public void LoadLevel (string name)
	{
		asyncvar = Application.LoadLevelAsync (name);
		StartCoroutine(Load());
	}
	
	
	/// <summary>
	/// Coroutine that only waits for the stored operation to finish.
	/// </summary>
	IEnumerator Load ()
	{
		yield return asyncvar;
	}
}
