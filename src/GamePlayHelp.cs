/*
 * Runs a first-play touch tutorial in four ordered steps: left/right, zoom, aim, then fire. Update
 * adds scaled frame time to myTimer. OnGUI starts a step only inside its time window and only
 * after every earlier step's flag is set. The first three steps call gameStop, which sets
 * timeScale to 0, so myTimer stops while a hint waits. A touch inside the step's rectangle sets
 * its flag, moves myTimer forward and calls gameResume; finishing the fire step also writes
 * FirstTime as False to PlayerPrefs.
 */
using UnityEngine;
using System;

public class GamePlayHelp : MonoBehaviour
{
		public GameObject actionCamera;
		/// <summary>
		/// Recorded in Start so that gameResume reactivates the action camera only if it was active
		/// at start, after gameStop has hidden it.
		/// </summary>
		private bool activeActionCameraAtEnd;
		float myTimer;
		private bool leftRightDone = false;
		private bool zoomDone = false;
		private bool aimDone = false;
		private bool fireDone = false;
		private bool drawBlackBG = false;
		public Texture helpHandLeftRight;
		public Texture helpHandLeftLeft;
		public Texture helpHandZoom;
		public Texture helpHandAim;
		public Texture helpHandFire;
		public Texture blackBG;
		public Texture arrow;
		Vector2 LeftRightHandRight = new Vector2(Screen.width * 0.86f, Screen.height * 0.485f);
		Vector2 LeftRightHandLeft = new Vector2(Screen.width * 0.09f, Screen.height * 0.485f);
		Vector2 zoomHand = new Vector2(Screen.width * 0.015f, Screen.height * 0.72f);
		Vector2 aimHand = new Vector2(Screen.width * 0.33f, Screen.height * 0.40f);
		Vector2 fireHand = new Vector2(Screen.width * 0.81f, Screen.height * 0.77f);
		float alterTimer = 0;
		bool alterTexture = false;
		bool goUp = true;
		bool goRight = true;
	Rect rightRect , leftRect , zoomRect , fireRect , AimRect;
		public Texture fireBtnTexture;
		public GameObject helpBG;
		GameObject Sniper;
		FPSInputController controlsScript;
		void Start () {
	
		if (actionCamera.activeInHierarchy) {
			activeActionCameraAtEnd=true;
		}

			rightRect = new Rect (Screen.width * 0.92f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
			leftRect = new Rect (Screen.width * 0.085f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
			zoomRect = new Rect (Screen.width * 0.000f, Screen.height * 0.20f, Screen.width * 0.070f, Screen.height * 0.600f);
		AimRect = new Rect (Screen.width*0.15f, 0, Screen.width / 1.5f, Screen.height);
			fireRect = new Rect (Screen.width * 0.850f, Screen.height * 0.05f, Screen.width / 8, Screen.width / 8);
			leftRightDone = false;
			zoomDone = false;
			aimDone = false;
			fireDone = false;
		Sniper = GameObject.Find("Player");
		controlsScript=Sniper.GetComponent<FPSInputController>();
		}

		void Update () {
			myTimer += Time.deltaTime;
		}

		void OnGUI ()
		{
			// After a step finishes, myTimer is set forward to 5, 9 or 13 so the next window opens
			// a few seconds later; for example, finishing left/right sets 5, and the zoom hint
			// appears once the timer passes 8.
			if (myTimer > 02 && myTimer < 04 && !leftRightDone) {
				ForLeftRightClicks();
			}
			if (myTimer > 08 && myTimer < 10 && leftRightDone && !zoomDone) {
				ForZoomPointer();
			}
			if (myTimer > 12 && myTimer < 14 && leftRightDone && zoomDone && !aimDone) {
				ForAimPurpose();
			}
			// The fire window has no upper bound, and this step never calls gameStop, so the hint
			// stays on a running game until the fire rectangle is touched.
			if (myTimer > 16 && leftRightDone && zoomDone && aimDone && !fireDone) {
				ForFirePointer();
			}
		}
		/// <summary>
		/// Runs on every OnGUI pass while a pausing step is shown, so the pause is applied again
		/// each time and the fire button image is redrawn unless the game is paused.
		/// </summary>
		void gameStop ()
		{
			if (actionCamera.activeInHierarchy) {
				actionCamera.SetActive (false);
				Time.timeScale = 00;
			}
			else
			{
				Time.timeScale=00;
			}
			if(controlsScript)
			controlsScript.enabled=false;
		if(!GameController.isPause)
		GUI.DrawTexture (new Rect (Screen.width * 0.865f, Screen.height * 0.79f, Screen.width * 0.1f, Screen.width * 0.1f), fireBtnTexture);



		}
		void gameResume ()
		{
			if (activeActionCameraAtEnd) {
				actionCamera.SetActive (true);
			}
			AudioListener.pause = false;
			Time.timeScale = 01;
			if(controlsScript)
			controlsScript.enabled=true;
			helpBG.SetActive(false);
		}
		void ForLeftRightClicks ()
		{
			AudioListener.pause = true;
			gameStop ();
		helpBG.SetActive(true);
			if (alterTexture) {
			if(!GameController.isPause)
				GUI.DrawTexture (new Rect (LeftRightHandRight.x, LeftRightHandRight.y, (Screen.width * 0.12f) * 0.85f, Screen.width * 0.12f), helpHandLeftRight);
				} 
		else {
			if(!GameController.isPause)
			GUI.DrawTexture (new Rect (LeftRightHandLeft.x, LeftRightHandLeft.y, (Screen.width * 0.12f) * 0.85f, Screen.width * 0.12f), helpHandLeftLeft);
			}
		// This flips on every OnGUI pass made during an even wall-clock second, so the two hand
		// images alternate rapidly then; the last image shown holds through odd seconds.
		if (System.DateTime.Now.Second % 2 == 0) {
			alterTexture = !alterTexture;
		}
		for (int i = 0; i < Input.touchCount; i++) {
			if (rightRect.Contains(Input.GetTouch(i).position)  && Input.touchCount > 0) {
				leftRightDone = true;
			// 5 is past the left/right window and before the zoom window, so nothing is shown
			// until the timer reaches 8.
			myTimer=05;
				gameResume ();
			}
		}

		for (int i = 0; i < Input.touchCount; i++) {
			if (leftRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0) {
				leftRightDone = true;
			myTimer=05;

				gameResume ();
			}
		}
	
		}
		void ForZoomPointer ()
		{
			AudioListener.pause = true;
			gameStop ();
		helpBG.SetActive(true);
			if (!zoomDone) {
			if(!GameController.isPause)
				GUI.DrawTexture (new Rect (zoomHand.x, zoomHand.y, (Screen.width * 0.12f) * 0.85f, Screen.width * 0.12f), helpHandZoom);
			}
		  AnimateZoomHand ();
		}
		void ForAimPurpose ()
		{
		helpBG.SetActive(true);
			AudioListener.pause = true;
			gameStop ();

			if (!aimDone) {
			if(!GameController.isPause)
				GUI.DrawTexture (new Rect (aimHand.x, aimHand.y, (Screen.width * 0.12f) * 0.85f, Screen.width * 0.12f), helpHandAim);
			}
		AnimateAimHand ();
		}
		void ForFirePointer ()
		{
			if (!fireDone) {
			if(!GameController.isPause)
			{
				// The hand is drawn only during even wall-clock seconds, so it blinks on and off
				// once a second.
				if (System.DateTime.Now.Second % 2 == 0)
					GUI.DrawTexture (new Rect (fireHand.x, fireHand.y, (Screen.width * 0.135f) * 0.85f, Screen.width * 0.135f), helpHandFire);
				}
			}
		
		for (int i = 0; i < Input.touchCount; i++) {
			if (fireRect.Contains(Input.GetTouch(i).position)  && Input.touchCount > 0) {
				fireDone = true;
				PlayerPrefs.SetString("FirstTime","False");
				
				gameResume ();
			}
			}
		
		}
		void AnimateLeftToRight ()
		{
			LeftRightHandRight.x = LeftRightHandRight.x + Screen.width * 0.002f;
			LeftRightHandRight.y = LeftRightHandRight.y - Screen.height * 0.002f;
			if (LeftRightHandRight.x > Screen.width * 0.87 && LeftRightHandRight.y < Screen.height * 0.45f) {
				LeftRightHandRight.x = Screen.width * 0.85f;
				LeftRightHandRight.y = Screen.height * 0.5f;
			}
		}

		void AnimateZoomHand ()
		{
			// Moves the hand by 1% of screen height per OnGUI pass, not per second, and reverses
			// below 20% and above 72% of the height; on a 1000-pixel screen it steps 10 pixels
			// between 200 and 720.
			if (goUp) {
				zoomHand.y = zoomHand.y - Screen.height * 0.01f;
			}
			else {
				zoomHand.y = zoomHand.y + Screen.height * 0.01f;
			}
			if (zoomHand.y < Screen.height * 0.2) {
				goUp = false;
			}
			if (zoomHand.y > Screen.height * 0.72) {
				goUp = true;
			}
			for (int i = 0; i < Input.touchCount; i++) {
				if (zoomRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				zoomDone = true;
			// 9 lies inside the zoom window, but zoomDone now blocks it; the aim window opens
			// after 12.
			myTimer=09;
					gameResume ();
				}
			}
		}
	void AnimateAimHand ()
	{
		// Sweeps the hand sideways by 2% of screen width per pass and turns at 20% and 65% of the
		// width.
		if (goRight) {
			aimHand.x = aimHand.x + Screen.width * 0.02f;
		} else {
			aimHand.x = aimHand.x - Screen.width * 0.02f;
		}
		if (aimHand.x < Screen.width * 0.2) {
			goRight = true;
		}
		if (aimHand.x > Screen.width * 0.65) {
			goRight = false;
		}
		for (int i = 0; i < Input.touchCount; i++) {
			if (AimRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				aimDone = true;
				// 13 lies inside the aim window, which aimDone now blocks; the fire hint follows
				// once the timer passes 16.
				myTimer=13;
				gameResume ();
			}
		}
	}
}
