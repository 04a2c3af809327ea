/*
 * Waits for the vehicle carrying this script to come within 1 unit of targetPosition. It then
 * stops its hoMove, and 5 s later it ends the mission with a localized failure reason.
 */
using UnityEngine;

public class Level5ObjectiveTruckAI : MonoBehaviour {

	public GameObject targetPosition;
	
	public GameObject CanvasFailedReason;
	public UnityEngine.UI.Text objectiveFailReasonText;
	
	void Start () {
	
	}

	void Update ()
	{
		if(Vector3.Distance(transform.position, targetPosition.transform.position) < 1.0f)
		{
			// Speed 0 halts the vehicle's hoMove at the target.
			gameObject.GetComponent<hoMove>().ChangeSpeed(0);
			Invoke("ObjectiveFailed", 5f);
			// Arrival is handled once; the failure still comes, as invokes run on a disabled script.
			enabled = false;
		}
	}
	
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		
		CanvasFailedReason.SetActive(true);
		
		// Only English and Chinese strings are set; any other language keeps the current label.
		if(PlayerPrefs.GetString("m_Language", "English").ToString() =="English")
		{
			objectiveFailReasonText.text = "Oil truck has reached the base !";
		}
		
		else if(PlayerPrefs.GetString("m_Language", "English").ToString() =="Chinese")
		{
			objectiveFailReasonText.text = "油车已经达到了基地！";
		}
		
		GameObject.Find("GameController").GetComponent<GameController>().MissionFailed();
	}
	
}
