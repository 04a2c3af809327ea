/*
 * Acts as the scene hub for the player jet. Awake pauses audio and activates the jet at the saved
 * JetSelected index. Start caches that jet's controller, fire and camera components, and the
 * public methods forward UI button presses to them. Update shows speed and altitude text, and
 * CalliberateBtn unpauses audio, sets time to normal speed and switches to the gameplay panel.
 */
using UnityEngine;

public class ImpFunctions_jet : MonoBehaviour {

	public GameObject ActiveJet;
	private JetController activeJetController;
	private JetFireScript ActiveJetFire;
	private CameraSwitch ActiveJetCameraSwitch;
	
	public UnityEngine.UI.Text jetSpeed;
	public UnityEngine.UI.Text jetAltitude;
	public float initialJetHeightFromGround;

	public GameObject[] AllJets; 
	void Awake () {
		
		AudioListener.pause = true;
		
		
		// JetSelected reads as 0 when it was never saved, and an index outside AllJets throws.
		AllJets [PlayerPrefs.GetInt("JetSelected")].SetActive (true);
	}
	void Start()
	{

		// This finds the jet only because Awake already activated it, since FindGameObjectWithTag
		// returns active objects only.
		ActiveJet = GameObject.FindGameObjectWithTag ("Player");
		activeJetController = ActiveJet.GetComponent<JetController>();
		ActiveJetFire = ActiveJet.GetComponent<JetFireScript>();
		ActiveJetCameraSwitch = ActiveJet.GetComponent<CameraSwitch>();
		
		initialJetHeightFromGround = activeJetController.transform.localPosition.y;
	
		isCalliberated = false; 
	}
	
	public GameObject calliberatePanel;
	public GameObject gamePlayPanel;
	public static bool isCalliberated;
	
	public GameObject GameHelpGO;
	

	
		void Update()
	{
		if (ActiveJet)
		{
		// Casting to int truncates, so a height of 123.9 shows as 123 ft.
		jetAltitude.text = string.Empty + (int)ActiveJet.transform.localPosition.y + " ft";
		jetSpeed.text = string.Empty + (int)activeJetController.sp + " KN";
		}

	}
	
	public void startBrake()
	{
		activeJetController.StartBrake();
	}
	
	public void stopBrake()
	{
		activeJetController.StopBrake();
	}
	
	
	public void ShootwithGun()
	{
		ActiveJetFire.ShootWithGun();
	}
	
	public void ShootwithRocket()
	{
		ActiveJetFire.ShootWithRocket();
	}
	
	public void ShootwithGuidedMissile()
	{
		ActiveJetFire.ShootWithGuidedMissile();
	}
	
	public void SwitchCamera()
	{
		ActiveJetCameraSwitch.CockPitView();
	}
	
	public void LandingButton()
	{
		activeJetController.LandingMechanism();
	}
	public void CalliberateBtn()
	{
		AudioListener.pause = false;
		
		isCalliberated = true;
		Time.timeScale = 1f; 
		AccelerometerCalibrator.Calliberate ();
		
		calliberatePanel.SetActive (false);
		gamePlayPanel.SetActive (true);

		// The help object appears only while the HelpDelivered key has never been saved.
		if(!PlayerPrefs.HasKey("HelpDelivered"))
		{
			GameHelpGO.SetActive (true);
		}
	}
}
