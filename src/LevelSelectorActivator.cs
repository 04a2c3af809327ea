/*
 * Shows the saved progress state of one level marker on a level-select screen. On wake it seeds
 * the five level statuses if none are stored. It then reads the status for the level matching its
 * own GameObject name and turns on exactly one of three planes. The marker whose level is current
 * also moves the shared rotator onto itself.
 */
using UnityEngine;

public class LevelSelectorActivator : MonoBehaviour {
 
	public GameObject lockedPlane;
	public GameObject currentPlane;
	public GameObject UnlockedPlane;

	public GameObject rotator;
 

	/// <summary>
	/// Runs before any Start, so the planes are set before the screen first draws. A name other
	/// than Level1 to Level5, or a status other than Current, Locked or Cleared, leaves every plane
	/// as it was in the scene.
	/// </summary>
	void Awake () {
 
		// A time scale changed elsewhere persists across scene loads, so it is put back to normal
		// speed here.
		Time.timeScale = 1;
		// Only the level1 key is tested. If it is missing, all five keys are written, with level 1
		// current and the rest locked. If it exists, the other four are read as they are stored.
		if(!PlayerPrefs.HasKey("level1Status")){
			PlayerPrefs.SetString("level1Status","Current");
			PlayerPrefs.SetString("level2Status","Locked");
			PlayerPrefs.SetString("level3Status","Locked");
			PlayerPrefs.SetString("level4Status","Locked");
			PlayerPrefs.SetString("level5Status","Locked");
		}	

		if(this.gameObject.name=="Level1"){
			if(PlayerPrefs.GetString("level1Status")=="Current"){
				currentPlane.SetActive(true);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(false);
				// Every marker holds the same rotator reference, so with one level marked Current
				// only that marker moves it.
				rotator.transform.position=this.gameObject.transform.position;
			}
			else if(PlayerPrefs.GetString("level1Status")=="Locked"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(true);
				UnlockedPlane.SetActive(false);
			}
			else if(PlayerPrefs.GetString("level1Status")=="Cleared"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(true);
			}
 
		}
		else if(this.gameObject.name=="Level2"){
			if(PlayerPrefs.GetString("level2Status")=="Current"){
				currentPlane.SetActive(true);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(false);
				rotator.transform.position=this.gameObject.transform.position;
			}
			else if(PlayerPrefs.GetString("level2Status")=="Locked"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(true);
				UnlockedPlane.SetActive(false);
			}
			else if(PlayerPrefs.GetString("level2Status")=="Cleared"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(true);
			}
 
		}
		else 	if(this.gameObject.name=="Level3"){
			if(PlayerPrefs.GetString("level3Status")=="Current"){
				currentPlane.SetActive(true);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(false);
				rotator.transform.position=this.gameObject.transform.position;
			}
			else if(PlayerPrefs.GetString("level3Status")=="Locked"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(true);
				UnlockedPlane.SetActive(false);
			}
			else if(PlayerPrefs.GetString("level3Status")=="Cleared"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(true);
			}
 
		}
		else if(this.gameObject.name=="Level4"){
			if(PlayerPrefs.GetString("level4Status")=="Current"){
				currentPlane.SetActive(true);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(false);
				rotator.transform.position=this.gameObject.transform.position;
			}
			else if(PlayerPrefs.GetString("level4Status")=="Locked"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(true);
				UnlockedPlane.SetActive(false);
			}
			else if(PlayerPrefs.GetString("level4Status")=="Cleared"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(true);
			}
 
		}
		else if(this.gameObject.name=="Level5"){
			if(PlayerPrefs.GetString("level5Status")=="Current"){
				currentPlane.SetActive(true);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(false);
				rotator.transform.position=this.gameObject.transform.position;
			}
			else if(PlayerPrefs.GetString("level5Status")=="Locked"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(true);
				UnlockedPlane.SetActive(false);
			}
			else if(PlayerPrefs.GetString("level5Status")=="Cleared"){
				currentPlane.SetActive(false);
				lockedPlane.SetActive(false);
				UnlockedPlane.SetActive(true);
			}
 
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
