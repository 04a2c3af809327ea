/*
 * Shows the help hand until the "MissionHelpDone" flag reads "True", and then hides it; Update
 * checks the flag every frame.
 */
using UnityEngine;

public class MissionSelectionHelp : MonoBehaviour {

	public GameObject HelpHand;
	// Use this for initialization
	void Start () {
	
		if(!PlayerPrefs.HasKey("MissionHelpDone"))
		{
			PlayerPrefs.SetString("MissionHelpDone","False");
		}

		if(PlayerPrefs.GetString("MissionHelpDone")=="True")
		{
			gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetString("MissionHelpDone")=="False")
		{
			HelpHand.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetString("MissionHelpDone")=="True")
		{
			HelpHand.SetActive(false);
			// Disabling the component stops the per-frame check once the hand is hidden.
			enabled = false;
		}
	}
}
