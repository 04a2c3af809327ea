/*
 * Drives the sniper HUD. Start caches scene objects by tag and name and sets labels from the
 * equipped gun and armour. Update turns the zoom slider value into the gun's zoom index and
 * refreshes the health and zoom text each frame. sliderMoved switches zoom through GunHanddle when
 * the slider leaves or returns to 0, and StopTheVehicles runs 1.5 s after FirstFireDone.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImpFunctions : MonoBehaviour {
	private GameObject[] HoMovers;
	public Gun gunScript;
	public GameObject gunActive;
	public Slider zoomSlider;
	public int prevSliderValue;
	int nextSliderValue;
	GunHanddle gunHanddle;
	private bool isZoomIn = true;
	private bool isZoomOut;
	private bool justAlock;
	GameObject ZoomLevel;
	GameObject healthText;
	GameObject healthBar;
	float zoomDivisor;
	GameObject leftGlow;
	GameObject RightGlow;
	GameObject leftArrow;
	GameObject RightArrow;
	public GameObject armourHealthText;
	private int deleteme;
	// Use this for initialization
	void Start () {
		HoMovers=GameObject.FindGameObjectsWithTag("HoMover");
		gunActive = GameObject.FindGameObjectWithTag ("gun");
		gunScript = gunActive.GetComponent <Gun> ();
		zoomSlider = GameObject.Find ("Slider").GetComponent <Slider> ();
		prevSliderValue = (int) zoomSlider.value;
		gunHanddle = GameObject.Find ("Player").GetComponent<GunHanddle> ();
		justAlock = false;
		 ZoomLevel = GameObject.Find ("ZoomValueText");

		// The divisor scales the slider value for the zoom label: guns 0–3 use 4 and gun 4 uses 3,
		// so a slider at 12 on gun 4 reads 4x.
		if(PlayerPrefs.GetInt("GunEquipped")==0 || PlayerPrefs.GetInt("GunEquipped")==1 || PlayerPrefs.GetInt("GunEquipped")==2 || PlayerPrefs.GetInt("GunEquipped")==3){
			zoomDivisor = 4.00f;
		}
		if(PlayerPrefs.GetInt("GunEquipped")==4){
			zoomDivisor = 3.00f;
		}

		healthBar= GameObject.Find ("HealthBar");
		healthText= GameObject.Find ("HealthText");
		healthText.GetComponent<Text>().text = "" + Round( healthBar.GetComponent<Image>().fillAmount,1)*100 +"%" ;


		// Armour values 0 to 4 map to labels 3, 4, 5, 5 and 6; any other value leaves the text
		// unchanged.
		if(PlayerPrefs.GetInt("ArmourEquipped")==0)
		{
			armourHealthText.GetComponent<Text>().text = "3";
		}
		else if(PlayerPrefs.GetInt("ArmourEquipped")==1)
		{
			armourHealthText.GetComponent<Text>().text = "4";
		}
		else if(PlayerPrefs.GetInt("ArmourEquipped")==2 || PlayerPrefs.GetInt("ArmourEquipped")==3 )
		{
			armourHealthText.GetComponent<Text>().text = "5";
		}
		else if(PlayerPrefs.GetInt("ArmourEquipped")==4)
		{
			armourHealthText.GetComponent<Text>().text = "6";
		}

		leftGlow = GameObject.Find ("LeftGlow");
		RightGlow = GameObject.Find ("RightGlow");
		leftArrow = GameObject.Find ("LeftArrow");
		RightArrow = GameObject.Find ("RightArrow");



	}

	void Update () {
		// At mission end or game over, a zoomed gun is unzoomed and the slider is reset to 0.
		if (GameController.isMissionComplete || GameController.isGameOver) {
			if (Gun.gunIsZoomed) {
				gunHanddle.Zoom ();
				zoomSlider.value = 0;	
			}
		}
		if (Input.GetKeyUp (KeyCode.W)) {
			sliderMoved();
		}

		// Start rounds to one decimal first, but this line truncates to a whole percent, so a fill
		// of 0.5 shows 50%.
		healthText.GetComponent<Text>().text = "" + (int)(healthBar.GetComponent<Image>().fillAmount *100) +"%" ;
		
		// Each band keeps the integer part of the slider value, so 3.7 gives IndexZoom 3; values
		// below 1 assign nothing, and the previous index stays.
		if (zoomSlider.value >= 1f && zoomSlider.value < 2f) {
			gunScript.IndexZoom =1;
		}
		if (zoomSlider.value >= 2f && zoomSlider.value < 3f) {
			gunScript.IndexZoom = 2;
			
		}
		if (zoomSlider.value >= 3f && zoomSlider.value < 4f) {
			gunScript.IndexZoom =3;
		}
		if (zoomSlider.value >= 4f && zoomSlider.value < 5f) {
			gunScript.IndexZoom =4;
			
		}
		if (zoomSlider.value >= 5f && zoomSlider.value < 6f) {
			gunScript.IndexZoom =5;
		}
		if (zoomSlider.value >= 6f && zoomSlider.value < 7f) {
			gunScript.IndexZoom =6;
			
			
		}
		if (zoomSlider.value >= 7f && zoomSlider.value < 8f) {
			gunScript.IndexZoom =7;
			
			
		}
		if (zoomSlider.value >= 8f && zoomSlider.value < 9f) {
			gunScript.IndexZoom =8;
			
			
		}
		if (zoomSlider.value >= 9f && zoomSlider.value < 10f) {
			gunScript.IndexZoom =9;
			
			
		}
		if (zoomSlider.value >= 10f && zoomSlider.value < 11f) {
			gunScript.IndexZoom =10;
			
			
		}
		if (zoomSlider.value >= 11f && zoomSlider.value < 12f) {
			gunScript.IndexZoom =11;
			
			
		}

		if(PlayerPrefs.GetInt("GunEquipped")==4){
		// Index 12 is set only at exactly 12, and only for gun 4.
		if (zoomSlider.value ==12f) {
			gunScript.IndexZoom =12;
		}
			}



		// For example, a slider at 6 with divisor 4 gives 1.5 and shows 1.5x.
		ZoomLevel.GetComponent<Text> ().text = "" + Round((zoomSlider.value / zoomDivisor),1) + "x";
	}
	void FirstFireDone(){
		Invoke ("StopTheVehicles", 1.5f);
	}
	
	void StopTheVehicles(){
		foreach (GameObject hp in HoMovers) {
			// Objects without hoMove are skipped; speed is set to 0 before the component is
			// destroyed.
			if(hp.GetComponent<hoMove>())
			{	hp.GetComponent<hoMove>().ChangeSpeed(0.0f);
			Destroy(hp.GetComponent<hoMove>());
			}
		
		}
		Destroy (GameObject.Find ("DrivingSoldier"));
	}
	public void sliderMoved() {

		
		// The isZoomIn/isZoomOut pair makes Zoom run only when the value first leaves 0 and again
		// when it returns to 0, not on every move. The arrows and glows are hidden or shown at the
		// same time.
		if (zoomSlider.value > 0 && isZoomIn) {
			gunHanddle.Zoom ();
			isZoomIn = false;
			isZoomOut = true;
			leftArrow.SetActive (false);
			leftGlow.SetActive (false);
			
			RightArrow.SetActive (false);
			RightGlow.SetActive (false);
			
		}
		if (zoomSlider.value == 0 && isZoomOut) {
			gunHanddle.Zoom ();
			isZoomOut = false;
			isZoomIn = true;
			leftArrow.SetActive (true);
			leftGlow.SetActive (true);
			
			RightArrow.SetActive (true);
			RightGlow.SetActive (true);
			
		}
		
	}


	void OnGUI () {

	}
	public static float Round(float value, int digits)
	{
		// With digits 1, mult is 10, so 1.46 becomes 14.6, rounds to 15 and returns 1.5.
		float mult = Mathf.Pow(10.0f, digits);
		return Mathf.Round(value * mult) / mult;
	}
		


}
