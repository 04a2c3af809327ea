/*
 * Shows the help panel one second after start and freezes time. sliderSwipe resumes time, hides
 * both hands and shows the flight text four seconds later. Once breakBtn is inactive, Update hides
 * the panel and text and saves HelpDelivered.
 */
using UnityEngine;

public class GameplayHelp : MonoBehaviour {
	public GameObject gameHelpPanel;
	public GameObject helpHand;
	public GameObject FlightText;
	public GameObject breakBtn;


	public GameObject gamehelpHandFake;
	// Use this for initialization
	void Start () {
		Invoke("StartHelp",1);
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!breakBtn.activeInHierarchy) {
		FlightText.SetActive(false);
			gameHelpPanel.SetActive(false);
			PlayerPrefs.SetString("HelpDelivered","True");
		}


	
	}
	void StartHelp()
	{
		gameHelpPanel.SetActive(true);
		Time.timeScale=0;
	}

	public void sliderSwipe()
	{
		Time.timeScale=1;
		helpHand.SetActive(false);
		gamehelpHandFake.SetActive(false);
	 Invoke("showFlightText", 4);
	}
	public void showFlightText()
	{
		FlightText.SetActive(true);
	}
}
