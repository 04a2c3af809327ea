/*
 * Moves the player toward one of three anchor objects, left, right or center, at 0.5 units per
 * second. In the Windows editor two on-screen buttons drive it; on devices two touch rectangles
 * do. OnGUI sets the moveLeft and moveRight flags and shows the arrow and glow indicators. Update
 * moves toward the active anchor, switches the PlayerMovementSound AudioSource, and clears a flag
 * once the player sits exactly on that anchor.
 */
using UnityEngine;

public class movment : MonoBehaviour {

	
	bool moveRight;
	bool moveLeft;
	bool moveToCenter;

	public GameObject Ltarget;
	public GameObject Rtarget;
	public GameObject Ctarget;

	Rect rightRect;
	Rect leftRect;

	public Texture rightTex;
	public Texture leftTex;

	public GUISkin mySkin;
	
	public GameObject leftGlow;
	public GameObject RightGlow;

	public GameObject leftArrow;
	public GameObject RightArrow;
	
	// Use this for initialization
	void Start () 
	
	{
		moveRight = false;
		moveLeft = false;
		// Touch areas are in screen pixels with the origin at the bottom left, and their height
		// also scales with the screen width. At 1920 by 1080, the right area starts at 1766.4,
		// 453.6 and measures 124.8 by 134.4.
		rightRect = new Rect(Screen.width * 0.92f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
		leftRect = new Rect(Screen.width * 0.085f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
	
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		 if (moveLeft == true)
		 {
		 	// MoveTowards never steps past its target, so the player ends exactly on the anchor,
		 	// which the zero-distance checks below need.
		 	transform.position = Vector3.MoveTowards(transform.position, Ltarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }

		 }
	
		if (moveRight == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, Rtarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
		}

		if (moveToCenter == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, Ctarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
		}

        // The sound turns off only when neither side is active, whatever the sound setting; center
        // movement alone leaves it as it was.
        if (moveLeft == false && moveRight == false)
        {
            GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = false;
        }


		// On exact arrival, that side's movement stops and its arrow and glow are hidden.
		if ((transform.position - Rtarget.transform.position).sqrMagnitude <= 0)
		{
			moveRight = false;
			RightArrow.SetActive(false);
			RightGlow.SetActive(false);
			

		}
		if ((transform.position - Ltarget.transform.position).sqrMagnitude <= 0)
		{
			moveLeft = false;
			leftArrow.SetActive(false);
			leftGlow.SetActive(false);

		}
		if ((transform.position - Ctarget.transform.position).sqrMagnitude <= 0)
		{
			moveToCenter = false;
		}
	
	}

	 void OnGUI()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {

            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width * 0.07f), "Left"))
            {
                RightArrow.SetActive(true);
                RightGlow.SetActive(true);
                print("distance from left: " + (transform.position - Ltarget.transform.position).sqrMagnitude);
                if ((int)(transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = false;
                    moveLeft = true;
                }
            }
            else if (GUI.Button(new Rect(Screen.width * 0.90f, Screen.height * 0.3f, Screen.width * 0.065f, Screen.width * 0.07f), "Right"))
            {
                leftArrow.SetActive(true);
                leftGlow.SetActive(true);
                print("distance from right: " + (transform.position - Rtarget.transform.position).sqrMagnitude);
                if ((int)(transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = true;
                    moveLeft = false;
                }
            }
            else
            {
                // Any GUI event in which neither button reports a click clears both flags.
                moveRight = false;
                moveLeft = false;
            }
        }

        else if (Gun.gunIsZoomed == false)
        {
            // This branch runs only when Gun.gunIsZoomed is false; while the gun is zoomed, the
            // flags keep their last values.
            moveRight = false;
            moveLeft = false;

            // The flags are set again only while a touch lies in a rectangle, so the player moves
            // only while a finger is held there. The left loop runs second, so touching both areas
            // moves the player left.
            for (int i = 0; i < Input.touchCount; i++)
            {

                if (rightRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    if ((int)(transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                    {
                        moveRight = true;
                        moveLeft = false;
                        RightArrow.SetActive(true);
                        RightGlow.SetActive(true);
                        leftArrow.SetActive(true);
                        leftGlow.SetActive(true);
                    }
                }
            }

            for (int i = 0; i < Input.touchCount; i++)
            {
                if (leftRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    if ((int)(transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                    {
                        moveRight = false;
                        moveLeft = true;
                        leftArrow.SetActive(true);
                        leftGlow.SetActive(true);
                        RightArrow.SetActive(true);
                        RightGlow.SetActive(true);
                    }
                }
            }
        }
    
}
}
