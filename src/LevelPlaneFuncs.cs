/*
 * Handles a clickable object on the mission map. Pressing and releasing on the same object opens
 * the mission panel with this object's sprites and text. The hit object's tag decides the rest:
 * current and unlocked missions set the scene to load and show a working play button, and locked
 * ones show a disabled button. Update builds the mouse ray each frame for OnMouseUp and eases the
 * camera toward cameraAboveMe while lerpCamera is set. The static isPlayClicked blocks all of this
 * on every instance, and clickeallowed is also shared between instances.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelPlaneFuncs : MonoBehaviour 
{
	/// <summary>
	/// Because this is static, a press on any object other than Map allows release handling on
	/// every instance. Start resets it to false.
	/// </summary>
	public static bool clickeallowed;
	Vector3 findClickPoint;
	Vector3 findClickReleasePoint;
	public Vector3 cameraAboveMe;
	Vector3 worldPos;
	RaycastHit hit;
	public Ray ray;
	public GameObject canvasMain; 

	public GameObject canvasBackup;

	public Text Canvas_missionName;
	public Text Canvas_missionBriefing;

	public Image Canvas_LevelImage;
	
	GameObject thisMap;
	public string myMissionName;
	public string myMissionBriefing;
	public Sprite myMissionImage;	
	public bool lerpCamera;
	public float lerpSpeed = 4.5f;
	public GameObject spinner;
	public GameObject radarBlinker;
	public GameObject canvasPlayBtn;
	private AsyncOperation asyncvar;
	private int missionSelected;
	private bool allowedToPlay;
	private string loadThisLevel;
	string clickedObjName;
	public GameObject fadedPlayBtn;
	public static bool isPlayClicked;
	public GameObject ClickablePlayBtn;
	public GameObject unclickabalePlayBtn;
	public GameObject MapUpperLayer;
	public GameObject MissionPanel;
	public Sprite MyMissionSprite;
	public Image missionScreen;
	public Sprite MyMissionTitle;
	public Image missionTitle;
	public string myMissionText;
	public Text missionText;

	public AudioClip buttonClickSound;

	void Awake () 
	{
		// Restores normal time speed so deltaTime-based movement in this scene runs.
		Time.timeScale = 1.0f;
		thisMap = GameObject.Find("Map");
	}
	void Start () 
	{
		clickeallowed = false;
		isPlayClicked = false;
	}
	void Update () 
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(lerpCamera && !isPlayClicked)
		{
		// Each frame the camera moves a fraction deltaTime*lerpSpeed of the remaining distance. At
		// 60 frames per second with lerpSpeed 4.5, that is 7.5% per frame, and the easing stops
		// once the camera is within 0.1 units.
		Camera.main.gameObject.transform.position = Vector3.Lerp(Camera.main.gameObject.transform.position,cameraAboveMe,Time.deltaTime*lerpSpeed);
		if(Vector3.Distance(Camera.main.transform.position,cameraAboveMe) < 0.1f)
		{
			lerpCamera = false;
		}
		}
	}
	void OnMouseDown()
	{
		if(!isPlayClicked)
		{
		lerpCamera = false;
		if(this.gameObject.name != "Map")
		{
			clickeallowed = true;
		}
		// Stored so OnMouseUp can require the release to hit the same object as the press.
		clickedObjName = this.gameObject.name;
	
		if(this.GetComponent<AudioSource>()) // stop spinning sound so the map sound does not overlaps
		{
			this.GetComponent<AudioSource>().enabled = false;
		}
		}
	}
	// MapUpperLayer  --> For Showing the mission Screen
	void OnMouseUp()
	{
		if(!isPlayClicked)
		{
		if(Physics.Raycast(ray,out hit) && clickeallowed)
		{
			Debug.DrawLine(ray.origin, hit.point);
			print (hit.collider.gameObject.tag);
			if(clickedObjName == hit.collider.name)
			{
			if(hit.collider.gameObject.tag == "CurrentMission")
			{
				// The scene name comes from the hit object's root name, and
				// LevelController.PlayBtnClicked reads it later.
				LevelController.LevelToBeLoaded = hit.collider.transform.root.gameObject.name;
				missionScreen.sprite = MyMissionSprite; // this is the common background image to missionScreenMap i.e- MyMissionSprite where text is missionText
				missionTitle.sprite = MyMissionTitle;
				MapUpperLayer.SetActive(true);
				missionText.text = myMissionText;
				MissionPanel.SetActive(true);
				unclickabalePlayBtn.SetActive(false);
				ClickablePlayBtn.SetActive(true);
			}
			else if(hit.collider.gameObject.tag == "LockedMission")
			{
				// Locked missions show the panel but leave LevelToBeLoaded unchanged and show only
				// the unclickable button.
				missionScreen.sprite = MyMissionSprite; // this is the common background image to missionScreenMap i.e- MyMissionSprite where text is missionText
				missionTitle.sprite = MyMissionTitle;
				MapUpperLayer.SetActive(true);
				missionText.text = myMissionText;
				unclickabalePlayBtn.SetActive(true);
				ClickablePlayBtn.SetActive(false);
				MissionPanel.SetActive(true);
			}
			else if(hit.collider.gameObject.tag == "UnlockedMission")
			{
				LevelController.LevelToBeLoaded = hit.collider.transform.root.gameObject.name;
				missionScreen.sprite = MyMissionSprite; // this is the common background image to missionScreenMap i.e- MyMissionSprite where text is missionText
				missionTitle.sprite = MyMissionTitle;
				MapUpperLayer.SetActive(true);
				missionText.text = myMissionText;
				unclickabalePlayBtn.SetActive(false);
				ClickablePlayBtn.SetActive(true);
				MissionPanel.SetActive(true);
			}
			else if(hit.collider.gameObject.tag == "Map" && canvasMain.activeInHierarchy)
			{
			}
				// The click sound plays for any hit whose name matches the press, whatever its
				// tag.
				ClickSound();
			}
		}
		}
	}
	void LerpStop()
	{
		lerpCamera = false;
	}
	void StartSwipeMap()
	{
	thisMap.GetComponent<TM>().enabled = true;
	}
	public void playClicked()
	{
	}
	public void LoadLevel(string name)
    {
    	// Starts loading the named scene in the background, and Load waits on the operation in a
    	// coroutine.
    	asyncvar = Application.LoadLevelAsync(name);
    	StartCoroutine(Load());
    }
   IEnumerator Load()
   {
   	yield return asyncvar;
   }
    void ClickSound()
    {
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
		 GetComponent<AudioSource>().PlayOneShot(buttonClickSound, 2.0f);
		}
	}
}
