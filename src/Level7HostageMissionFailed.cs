/*
 * Ends the mission 6 s after this object starts, showing a localized message about the hostage's
 * death.
 */
using UnityEngine;

public class Level7HostageMissionFailed : MonoBehaviour {

	public GameObject CanvasFailedReason;
	public UnityEngine.UI.Text objectiveFailReasonText;

	void Start () 
	{
		Invoke("ObjectiveFailed", 6f);
	}
	
	void Update () 
	{
	
	}
	
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		
		CanvasFailedReason.SetActive(true);
		
		// The language setting defaults to English; other values leave the label unchanged.
		if(PlayerPrefs.GetString("m_Language", "English").ToString() =="English")
		{
			objectiveFailReasonText.text = "Hostage died !";
		}
		
		else if(PlayerPrefs.GetString("m_Language", "English").ToString() =="Chinese")
		{
			objectiveFailReasonText.text = "人质死了！";
		}
		
		GameObject.Find("GameController").GetComponent<GameController>().MissionFailed();
	}
	
}
