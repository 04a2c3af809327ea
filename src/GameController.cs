/*
 * Holds per-level state in statics that other scripts read. Each frame it takes player health from
 * the HealthBar image's fill and ends the level. The level fails when isGameOver is set or health
 * reaches zero. It completes once the player has fired and no EnemyRoot-tagged object remains.
 * Completion saves progress to PlayerPrefs, and pausing freezes scaled time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public static bool isGameOver;
	public static bool isMissionFailedUnKilled;
	public static bool isMissionComplete;
	public static bool isPause;
	public static float PlayerHealth;
	public static int actionCameraAnimation;

	public GameObject missionFailedScreen;
	public GameObject missionCompleteScreen;
	public GameObject pauseScreen;

	Image healthBar;

	void Awake () {
		// Statics outlive scene loads, so each level starts clean.
		isGameOver = false;
		isMissionFailedUnKilled = false;
		isMissionComplete = false;
		isPause = false;
		PlayerHealth = 100;
		actionCameraAnimation = 0;
	}

	void Start () {
		healthBar = GameObject.Find ("HealthBar").GetComponent<Image> ();
	}

	void Update () {
		// A fill of 0.35 gives 35; the bar is the source, so a value written here by other code is
		// overwritten next frame.
		PlayerHealth = healthBar.fillAmount * 100;
		// Once either screen is showing no further outcome is decided, so a completed level cannot
		// later turn into a failure.
		if (isMissionComplete || missionFailedScreen.activeSelf) {
			return;
		}
		// Other scripts may only set isGameOver; the failed screen follows it here.
		if (isGameOver || PlayerHealth <= 0) {
			MissionFailed ();
		} else if (FPSInputController.firstFire && GameObject.FindGameObjectsWithTag ("EnemyRoot").Length == 0) {
			MissionComplete ();
		}
	}

	public void MissionFailed () {
		isGameOver = true;
		missionFailedScreen.SetActive (true);
	}

	void MissionComplete () {
		isMissionComplete = true;
		missionCompleteScreen.SetActive (true);
		// The level number comes from a scene named Level<N>, else from LevelLoadNow.
		int level;
		// A scene named Level7 gives 7; a scene named Menu, or LevelX, fails this test and uses
		// the saved value.
		if (!(Application.loadedLevelName.StartsWith ("Level") && int.TryParse (Application.loadedLevelName.Substring (5), out level))) {
			level = PlayerPrefs.GetInt ("LevelLoadNow");
		}
		PlayerPrefs.SetString ("level" + level + "Clear", "true");
		PlayerPrefs.SetString ("level" + level + "Status", "Cleared");
		// For level 7 this marks level7 Cleared and level8 Current, and sets LevelLoadNow to 8.
		PlayerPrefs.SetString ("level" + (level + 1) + "Status", "Current");
		PlayerPrefs.SetInt ("LevelLoadNow", level + 1);
		PlayerPrefs.Save ();
	}

	public void PauseGame () {
		isPause = true;
		Time.timeScale = 0;
		pauseScreen.SetActive (true);
	}

	public void ResumeGame () {
		isPause = false;
		Time.timeScale = 1;
		pauseScreen.SetActive (false);
	}
}
