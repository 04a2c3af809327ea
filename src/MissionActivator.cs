/*
 * Awake resets all nine level-clear flags to "false" unless level 1 is cleared. It then shows an
 * open or closed marker for each place from its flag and makes the first uncleared level the
 * current mission, moving the blinker onto it. The three place arrays are indexed by level minus
 * one and are read up to openPlaces.Length. Update returns to the Store scene on Escape.
 */
using UnityEngine;

public class MissionActivator : MonoBehaviour {

	public GameObject[] openPlaces;
	public GameObject[] closedPlaces;
	public GameObject[] currentPlaces;
	public int currentOpenMission;
	bool gotNextOpenMission;

	public GameObject blinkerGO;
	public GameObject BGmusicGO;

	void Awake()
	{
		// Game level1 Clear
		if(PlayerPrefs.GetString("level1Clear") != "true"){
			PlayerPrefs.SetString("level1Clear","false");
			PlayerPrefs.SetString("level2Clear","false");
			PlayerPrefs.SetString("level3Clear","false");
			PlayerPrefs.SetString("level4Clear","false");
			PlayerPrefs.SetString("level5Clear","false");
			PlayerPrefs.SetString("level6Clear","false");
			PlayerPrefs.SetString("level7Clear","false");
			PlayerPrefs.SetString("level8Clear","false");
			PlayerPrefs.SetString("level9Clear","false");
		}

		for (int i = 0; i < openPlaces.Length; i++) {
			openPlaces [i].SetActive (false);

		}

		for (int i = 0; i < openPlaces.Length; i++) {
			closedPlaces [i].SetActive (true);
		}

		for (int i = 0; i < openPlaces.Length; i++) {
			currentPlaces [i].SetActive (false);
		}


		for (int i = 0; i < openPlaces.Length; i++) {

			// Index i maps to the key "level"+(i+1)+"Clear", so i = 0 reads "level1Clear".
			if (PlayerPrefs.GetString("level"+(i+1)+"Clear")=="true") {
				closedPlaces[i].SetActive (false);
				openPlaces [i].SetActive (true);

			} else if(PlayerPrefs.GetString("level"+(i+1)+"Clear")!="true")
			{
				closedPlaces[i].SetActive (true);

				// Only the lowest uncleared index becomes the current mission.
				if(!gotNextOpenMission)
				{
					currentOpenMission = i;
					gotNextOpenMission = true;
					print("caught current open mission: "+currentOpenMission);
				}

			}

		}

		// The current mission shows only its currentPlaces marker, which replaces both its open
		// and its closed markers.
		closedPlaces[currentOpenMission].SetActive (false);
		openPlaces [currentOpenMission].SetActive (false);
		currentPlaces[currentOpenMission].SetActive (true);
		blinkerGO.transform.position = currentPlaces[currentOpenMission].transform.position;

		// The music flag is compared with a capitalised "True", unlike the level flags.
		if(PlayerPrefs.GetString("MusicOn")=="True"){
			BGmusicGO.SetActive(true);
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Store");
		}
	
	}
}
