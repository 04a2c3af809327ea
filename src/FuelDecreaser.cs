/*
 * Runs a fuel countdown for a jet: each frame it subtracts elapsed time from timeToEndMission and
 * shows the remaining fraction on fuelImage. When fuel runs out, it disables the JetController,
 * shows the warning objects, and glides the jet down while levelling it and its elevators.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelDecreaser : MonoBehaviour {
	public Slider slider;
	public float timeToEndMission;
	public GameObject impgo;
	ImpFunctions impGOscript;
	JetController myController;
	public Image fuelImage;

	private float  initialTimer;
	public GameObject elevatorGO1;
	public GameObject elevatorGO2;
	public GameObject buttonHider;
	public GameObject HealthBlinker;
	public GameObject FuelBeep;

	// Use this for initialization
	void Start () {
		impGOscript = impgo.GetComponent<ImpFunctions> ();
		myController = this.gameObject.GetComponent<JetController> ();
		// Kept as the full-tank value so the fill ratio starts at 1; for example, a 120 s start
		// with 30 s left gives 0.25.
		initialTimer = timeToEndMission;
	}
	
	// Update is called once per frame
	void Update () {
		timeToEndMission = timeToEndMission - Time.deltaTime;
		fuelImage.fillAmount = timeToEndMission / initialTimer;

		if (timeToEndMission <= 0) {
			buttonHider.SetActive(true);
			slider.value = 0;
			myController.enabled = false;

			HealthBlinker.SetActive(true);
			// LerpAngle with deltaTime eases pitch and roll toward 0 a little each frame, taking
			// the shorter way round the circle.
			float xRotation = Mathf.LerpAngle (transform.eulerAngles.x, 0, Time.deltaTime);
			float zRotation = Mathf.LerpAngle (transform.eulerAngles.z, 0, Time.deltaTime);
			transform.eulerAngles = new Vector3 (xRotation, transform.eulerAngles.y, zRotation);
			// A local move of 20 units down and 60 forward per second.
			transform.Translate (0, -Time.deltaTime*20 , Time.deltaTime*60);

			if (elevatorGO1) {
				float xRotation1 = Mathf.LerpAngle (elevatorGO1.transform.localEulerAngles.x, 0, Time.deltaTime);
				elevatorGO1.transform.localEulerAngles = new Vector3 (xRotation1, elevatorGO1.transform.localEulerAngles.y, elevatorGO1.transform.localEulerAngles.z);
			} 
			if (elevatorGO2) {
				float xRotation2 = Mathf.LerpAngle (elevatorGO2.transform.localEulerAngles.x, 0, Time.deltaTime);
				elevatorGO2.transform.localEulerAngles = new Vector3 (xRotation2, elevatorGO2.transform.localEulerAngles.y, elevatorGO2.transform.localEulerAngles.z);

			}

			if (FuelBeep && PlayerPrefs.GetString ("SoundOn") == "True") {
				FuelBeep.SetActive (true);
			}
		}

	}
}
