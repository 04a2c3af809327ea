/*
 * Flies the jet from tilt, axis and joystick input. Each Update clamps the input, eases body
 * rotation, speed and rigidbody drag toward targets, moves the jet forward by speed, and swings
 * the stabilizers, ailerons and rudders to match. Landed switches between ground handling, where
 * the plane levels out and can brake or take off past speed 400, and flight handling. LateUpdate
 * scales the engine particles with the throttle and places the gear label.
 */
using UnityEngine;

public class JetController : MonoBehaviour {

	/// <summary>
	/// Holds the body rotation in Euler degrees. Update eases it each frame and then assigns it to
	/// localEulerAngles.
	/// </summary>
	public Vector3 rot; 

	private Vector3 srot;
	public Vector3 input; 
	public Texture roll; 

	public float UpperY; 
	public float speedmax; 

	public Transform stablizers;
	public Transform stablizers1;
	public Animator F16;

	public Transform LeftAlliron;
	public Transform RightAlliron;

	private Vector3 LArot;
	private Vector3 RArot;

	public Transform Radr;
	public Transform Radr2;
	private Vector3 RadrRot;
	private Vector3 RadrRot2;
	public Transform joystick;


	/// <summary>
	/// Holds the current speed, which sets forward motion and the speed readout.
	/// </summary>
	public float sp;
	public UnityEngine.UI.Slider Throtle;

	/// <summary>
	/// Landed is static, so it is shared by every JetController instance, and Start sets it from
	/// AirStart.
	/// </summary>
	public static bool Landed;
	bool Brake = false;

	public GameObject Brks;
	public ParticleSystem EngineThrust;
	public ParticleSystem EngineThrust2;

	public GameObject Ftire;
	public GameObject Rtire;
	public GameObject Ltire;
	public GameObject LandGear;
	public GameObject LandGearButton; 
	public UnityEngine.UI.Image LGtext;

	public AudioSource LandingGearSound;

	public bool AirStart; 

	void Start () {
		if (AirStart) {
			Landed =false;
		 } else {
			Landed = true;
		}
		rot = transform.localEulerAngles;
		srot = stablizers.localEulerAngles;

		LArot = LeftAlliron.localEulerAngles; 
		RArot = RightAlliron.localEulerAngles;
		RadrRot = Radr.localEulerAngles;
		RadrRot2 = Radr2.localEulerAngles;


		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += Begin2;
		TouchHandler.SharedHandler().onTouchesEnded += Ended2;
		TouchHandler.SharedHandler().onTouchesCancelled += Cancelled2;
		TouchHandler.SharedHandler().onTouchesMoved += Moved2;
		TouchHandler.SharedHandler().onTouchesStationary += Stationary2;

	}

	
	/// <summary>
	/// Mag sums finger movement while Fire1 is held above height 40. Begin, end, cancel and
	/// stationary events zero it, and Previous holds the last moved position.
	/// </summary>
	Vector2 Mag = Vector2.zero;
	Vector2 Previous = Vector2.zero;
	Vector2 Current = Vector2.zero;


	void Begin2 (int fid, Vector2 pos) {
		Mag = Vector2.zero;
	}
	
	void Ended2 (int fid, Vector2 pos) {
		Invoke("ResetAnimator",1.5f);
		Mag=Vector2.zero;
	}
	void Cancelled2 (int fid, Vector2 pos) {
		Invoke("ResetAnimator",1.5f);
		Mag=Vector2.zero;
	}	
	void Moved2 (int fid, Vector2 pos) {
		if (Input.GetButton("Fire1"))
		{
			if (transform.position.y > 40)
			{
				
				Current = pos;
				if (Current.x > Previous.x)
				{
					if (Mag.x > 90)
					{
					}


				}
				
				if (Current.x < Previous.x)
				{
					if(Mag.x < -90)
					{
					}
					
				}
				
				if (Current.y > Previous.y) { 
					
				}
				
				if (Current.y < Previous.y) {
					
				}
				
				Mag += Current - Previous ;
				Previous = Current;
			}
		}
		
	}
	void Stationary2 (int fid, Vector2 pos) {
		// A resting touch zeroes Mag and, like end and cancel, clears both roll animator flags
		// after 1.5 seconds.
		Invoke ("ResetAnimator", 1.5f);
		Mag = Vector2.zero;
	}


	void ResetAnimator(){
		F16.SetBool ("Multiroling", false);
		F16.SetBool ("MultirolingN", false);
	}
	
	void OnDestroy () {
		TouchHandler.SharedHandler().onTouchesBegin -= Begin2;
		TouchHandler.SharedHandler().onTouchesEnded -= Ended2;
		TouchHandler.SharedHandler().onTouchesCancelled -= Cancelled2;
		TouchHandler.SharedHandler().onTouchesMoved -= Moved2;
		TouchHandler.SharedHandler().onTouchesStationary -= Stationary2;
	}
	
	void LateUpdate () {
		
// Particle size runs from 8 at zero throttle to 14 at full.
EngineThrust.startSize = (Throtle.normalizedValue*6)+8;
		// Copies the live particles, overwrites each velocity and writes them back, because
		// per-particle velocity is only changed through this copy.
		ParticleSystem.Particle[] p=new ParticleSystem.Particle[EngineThrust.particleCount]; 
		int f=EngineThrust.GetParticles(p);
		
		for(int i = 0; i < f; i++) 
		{
			// Velocity points along negative z, from 0 at idle to -12 at full throttle, for
			// example -6 at half throttle.
			var vel=Throtle.normalizedValue*100*0.12f*-1;
			p[i].velocity=new Vector3(0,0,vel);
		}
		EngineThrust.SetParticles(p,f); 
		
		

		if ( EngineThrust2 != null)
		{
			EngineThrust2.startSize = (Throtle.normalizedValue*6)+8;
			
			
			ParticleSystem.Particle[] p2=new ParticleSystem.Particle[EngineThrust2.particleCount]; 
			int f2=EngineThrust2.GetParticles(p2);
			
			for(int i = 0; i < f2; i++) 
			{
				
				var vel=Throtle.normalizedValue*100*0.12f*-1;
				
				p2[i].velocity=new Vector3(0,0,vel);
			}
			EngineThrust2.SetParticles(p2,f2); 
		}
		
		
		if (LandGear.activeInHierarchy) {
			
			if(LGtext != null)

			{
				LGtext.rectTransform.localPosition = new Vector3(LGtext.rectTransform.localPosition.x, -60, LGtext.rectTransform.localPosition.z);
			}
			
		} else {
			
			if(LGtext != null)
			{
				LGtext.rectTransform.localPosition = new Vector3 (LGtext.rectTransform.localPosition.x, 20, LGtext.rectTransform.localPosition.z);
			
			}
					}
		
	}

	void Update () {
if (transform.position.y >= UpperY) {
			transform.position = new Vector3 (transform.position.x, UpperY-0.1f, transform.position.z);
		}
		if (Application.platform == RuntimePlatform.Android) {
			// On Android, tilt drives the input, scaled by 1.3 before the joystick is added and
			// the result is clamped.
			input = AccelerometerCalibrator.CalliberatedInput*1.3f;
		}
		else
		{
			input = new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);
		}



		if (joystick != null) {
			input += new Vector3 (joystick.gameObject.GetComponent<Joystick>().position.x, joystick.gameObject.GetComponent<Joystick>().position.y, 0);
		}
		if (Application.platform == RuntimePlatform.Android) {

			if(input.y<0)
			{
				if(transform.position.y >25)
				{
					// On Android, nose-down input above height 25 is boosted by 1.6, so -0.5
					// becomes -0.8.
					input.y = input.y*1.6f;
				}
			}
		}

		input.x = Mathf.Clamp (input.x, -1.0f, 1.0f);
		input.y = Mathf.Clamp (input.y, -1.0f, 1.0f);


		if (!Landed) {
			// The pitch target is 25 degrees per unit of input below speed 600, and 50 at or above
			// it. The bank target is -45 degrees per unit of x.
			if (sp<600)
			{
				rot.x = Mathf.LerpAngle (rot.x, input.y * 25, Time.deltaTime * 0.7f);
			} else {
				rot.x = Mathf.LerpAngle (rot.x, input.y * 50, Time.deltaTime * 0.7f);
			}
			rot.z = Mathf.LerpAngle (rot.z, input.x * -45, Time.deltaTime * 0.75f);

		}
		// The yaw target is always the current yaw plus an offset, so the heading keeps turning
		// while x is nonzero. In flight at x 0.5 and 60 fps, that is about 20 × 2/60 ≈ 0.67
		// degrees per frame.
		if (input.x != 0)
		{
	if (!Landed) {
				rot.y = Mathf.LerpAngle (rot.y, input.x * 40 + rot.y, Time.deltaTime * 2f);	
			} else {
				rot.y = Mathf.LerpAngle (rot.y, input.x * 30 + rot.y, Time.deltaTime * 0.5f);
			}
			}
		if (!Landed) {
			// Above 40% throttle, speed eases toward speedmax × throttle and drag toward 50.
			// Otherwise drag eases toward 2.
			if (Throtle.normalizedValue > 0.4f) {
				sp = Mathf.Lerp (sp, speedmax * Throtle.normalizedValue, Time.deltaTime * 0.05f);
gameObject.GetComponent<Rigidbody>().drag = Mathf.Lerp(gameObject.GetComponent<Rigidbody>().drag, 50, Time.deltaTime);
			} else {
				// The inner Lerp stays near 200 at normal frame rates, about 177 at 60 fps, so low
				// throttle still targets roughly speedmax × throttle plus 177.
				sp = Mathf.Lerp (sp, speedmax * Throtle.normalizedValue+Mathf.Lerp (200, 0, Time.deltaTime * 7), Time.deltaTime * 0.05f);
				gameObject.GetComponent<Rigidbody>().drag = Mathf.Lerp(gameObject.GetComponent<Rigidbody>().drag,2, Time.deltaTime);
			}
			FireButton.SetActive(true);
			GFireButton.SetActive(true);
		} else if (Landed) {
			rot.x = Mathf.LerpAngle (rot.x, 0, Time.deltaTime * 1);
			rot.z = Mathf.LerpAngle (rot.z, 0, Time.deltaTime * 1);
			Brks.SetActive (true);
			// Ground speed decays very slowly at rate 0.0005. While Brake is set, a second ease at
			// rate 0.4 slows the jet quickly; otherwise throttle above 5% accelerates it.
			sp = Mathf.Lerp (sp, (0), Time.deltaTime * 0.0005f);

			if (Brake)
			{
			sp = Mathf.Lerp (sp, (0), Time.deltaTime * 0.4f);	
			} else if (Throtle.normalizedValue > 0.05f) {
				sp = Mathf.Lerp (sp, speedmax * Throtle.normalizedValue, Time.deltaTime * 0.05f);
				// The jet takes off once ground speed passes 400, which clears Landed and hides
				// the brake object.
				if(sp>400)
				{
					Landed = false;
					Brks.SetActive (false);
				}
			}
			FireButton.SetActive(false);
			GFireButton.SetActive(false);

		}
		
		gameObject.GetComponent<AudioSource> ().pitch = Throtle.value + 0.3f;
		// Translate works in local space by default, so the jet moves along its own nose at 0.2 ×
		// sp units per second.
		transform.Translate(Vector3.forward * Time.deltaTime * 0.2f *sp);

		transform.localEulerAngles = rot;



		
		srot.x = Mathf.LerpAngle (srot.x, -input.y * 40, Time.deltaTime * 1.5f);

		stablizers.localEulerAngles = srot;
		if(stablizers1!=null)
		{
			stablizers1.localEulerAngles = srot;
		}
		// The ailerons deflect in opposite directions by 45 degrees per unit of x, and both
		// rudders by -40. With no x input, all of them ease back to 0.
		if (input.x > 0)
		{
			LArot.x = Mathf.LerpAngle(LArot.x,input.x*45,Time.deltaTime * 1.5f);
			RArot.x = Mathf.LerpAngle(RArot.x,-input.x*45,Time.deltaTime * 1.5f);
			RadrRot.y =  Mathf.LerpAngle(RadrRot.y,-input.x*40,Time.deltaTime * 1.5f);
			RadrRot2.y =  Mathf.LerpAngle(RadrRot2.y,-input.x*40,Time.deltaTime * 1.5f);
		} else if (input.x < 0) {
			LArot.x = Mathf.LerpAngle(LArot.x,input.x*45,Time.deltaTime * 1.5f);
			RArot.x = Mathf.LerpAngle(RArot.x,-input.x*45,Time.deltaTime * 1.5f);
			RadrRot.y =  Mathf.LerpAngle(RadrRot.y,-input.x*40,Time.deltaTime * 1.5f);
			RadrRot2.y =  Mathf.LerpAngle(RadrRot2.y,-input.x*40,Time.deltaTime * 1.5f);
		} else {
			LArot.x = Mathf.LerpAngle(LArot.x,0,Time.deltaTime * 1.5f);
			RArot.x = Mathf.LerpAngle(RArot.x,0,Time.deltaTime * 1.5f);
			RadrRot.y =  Mathf.LerpAngle(RadrRot.y,0,Time.deltaTime * 1.5f);
			RadrRot2.y =  Mathf.LerpAngle(RadrRot2.y,0,Time.deltaTime * 1.5f);
		}
		
		LeftAlliron.localEulerAngles = LArot;
		RightAlliron.localEulerAngles = RArot;
		Radr.localEulerAngles = RadrRot;
		Radr2.localEulerAngles = RadrRot2;

	}




	void OnCollisionEnter (Collision col) {

	
	}

	void OnCollisionExit () {
	}
	
	public void StartBrake()
	{
		Brake =true;
	}
	
	public void StopBrake()
	{
		Brake = false;
	}

	void calliberate(){
		AccelerometerCalibrator.Calliberate ();
	}

	public GameObject FireButton;
	public GameObject GFireButton;
	public GameObject tyresOn;
	public GameObject tyresOff;
	/// <summary>
	/// Toggles on LandGear.activeSelf. The sound plays only when the saved SoundOn string is
	/// exactly True.
	/// </summary>
	public void LandingMechanism()
	{
		// Gear up hides the gear and tyres; gear down shows them. The button icon follows.
		if (LandGear.activeSelf) {
			disableTyres ();
		} else {
			LandGear.SetActive (true);
			Ftire.SetActive (true);
			Rtire.SetActive (true);
			Ltire.SetActive (true);
		}
		tyresOn.SetActive (LandGear.activeSelf);
		tyresOff.SetActive (!LandGear.activeSelf);
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			LandingGearSound.Play ();
		}
	}

	void disableTyres(){

		LandGear.SetActive (false); 
		Ftire.SetActive (false);
		Rtire.SetActive (false);
		Ltire.SetActive (false);
	}
}
