/*
 * Tracks the player's armour and health as the fill amounts of two UI Images, where 1 is full.
 * Start picks a per-hit health loss from the loaded level name and an armour tier from PlayerPrefs
 * "ArmourEquipped". Each enable of this object is one hit: HitArmour runs 0.2 s later and drains
 * armour, or passes the hit to HitPlayer once armour is spent, and DisableMe switches the object
 * off after 1 s. In Level8, Update also empties armour or health while the dog is close. Sounds
 * play only when PlayerPrefs "SoundOn" is "True".
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthHandler : MonoBehaviour {

	public GameObject bloodTextureGO;
	public RectTransform healthBarWidth;
	public RectTransform ArmourBarWidth;
	public float ArmourSubtractFactor;
	/// <summary>
	/// Kept only when the level name matches none of the cases in Start. At 0.071, a full bar lasts
	/// about 14 hits: the 14th hit leaves about 0.006, and the next hit zeroes it.
	/// </summary>
	public float HealthSubtractFactor = 0.166f;
	public Text armourHealthText;

	private bool IhaveArmour;
	private int armourHitsRemaining;

	public AudioClip vestGetHit;
	public GameObject increaseHealthBtn;
	public AudioClip playerGetHit;
	public GameObject lowHealthSound;
	public GameObject iNeedMedicSound;
	public GameObject dogGO;
	public GameObject player;

	void Start () 
	{
		if(Application.loadedLevelName=="Level1")
		{
			HealthSubtractFactor = 0.071f;
		}	

		else if(Application.loadedLevelName=="Level2")
		{
			HealthSubtractFactor = 0.071f;
		}

		else if(Application.loadedLevelName=="Level3")
		{
			HealthSubtractFactor = 0.083f;
		}	
		
		else if(Application.loadedLevelName=="Level4")
		{
			HealthSubtractFactor = 0.071f;
		}
		
		else if(Application.loadedLevelName=="Level5")
		{
			HealthSubtractFactor = 0.083f;
		}
		
		else if(Application.loadedLevelName=="Level6")
		{
			HealthSubtractFactor = 0.1f;
		}
		
		else if(Application.loadedLevelName=="Level7")
		{
			HealthSubtractFactor = 0.1f;
		}
		
		else if(Application.loadedLevelName=="Level8")
		{
			HealthSubtractFactor = 0.1f;
		}

		else if(Application.loadedLevelName=="Level9")
		{
			HealthSubtractFactor = 0.1f;
		}

		// GetInt returns 0 for a missing key, so that case gives the two-hit tier. Any value
		// outside 0–4 leaves IhaveArmour false, and every hit goes straight to health.
		if(PlayerPrefs.GetInt("ArmourEquipped") == 0)
		{
			IhaveArmour = true;
			armourHitsRemaining = 2;
			ArmourSubtractFactor = 0.333f;
		}

       else if (PlayerPrefs.GetInt("ArmourEquipped") == 1)
        {
            IhaveArmour = true;
            armourHitsRemaining = 3;
            ArmourSubtractFactor = 0.25f;
        }

       else if (PlayerPrefs.GetInt("ArmourEquipped") == 2 || PlayerPrefs.GetInt("ArmourEquipped") == 3)
        {
            IhaveArmour = true;
            armourHitsRemaining = 4;
            ArmourSubtractFactor = 0.2f;
        }

        else if (PlayerPrefs.GetInt("ArmourEquipped") == 4)
        {
            IhaveArmour = true;
            armourHitsRemaining = 5;
            ArmourSubtractFactor = 0.166f;
        }
    }
	

    void OnEnable()
    {
        // Each enable counts as one hit. The damage lands 0.2 s later, and the script switches
        // its object off after 1 s so the next enable registers a new hit.
        Invoke("HitArmour", 0.2f);

        Invoke("DisableMe",1f);
    }

    void HitArmour()
    {
        // The armour branch runs while the counter is still 0 or more, so armour takes one hit
        // more than the counter. With 2 and 0.333, three hits leave fills of 0.667, 0.334 and
        // 0.001, and the fourth reaches HitPlayer. In this branch, a fill at or below 0.05 or no
        // "EnemyRoot" object means the hit changes nothing.
        if(armourHitsRemaining >= 0 && IhaveArmour)
        {
            if (ArmourBarWidth.GetComponent<Image>().fillAmount > 0.05f)
            {
                if (GameObject.FindGameObjectsWithTag("EnemyRoot").Length > 0)
                {
                    ArmourBarWidth.GetComponent<Image>().fillAmount = ArmourBarWidth.GetComponent<Image>().fillAmount - ArmourSubtractFactor;
                    // The text shows the count before it is decremented.
                    armourHealthText.text = "" + armourHitsRemaining;
                    armourHitsRemaining--;

                    // Tests the fill after the subtraction, so the hit that drops armour to 0.1 or
                    // below plays no vest sound.
                    if (ArmourBarWidth.GetComponent<Image>().fillAmount > 0.1f)
                    {
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                        {
                            GetComponent<AudioSource>().PlayOneShot(vestGetHit, 2f);
                        }
                    }
                }
            }
        }
            
        else if (armourHitsRemaining <= 0 || !IhaveArmour)
        {
            HitPlayer();
        }
    }

    public void HitPlayer()
    {
        // Below 0.57 health, with at least one kit stored, this enables the heal button's
        // Animator. Nothing here turns it off again.
        if (healthBarWidth.GetComponent<Image>().fillAmount < 0.57f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
        {
            increaseHealthBtn.GetComponent<Animator>().enabled = true;
            print("animation chalao!");
        }

        bloodTextureGO.SetActive(true);

        // A hit takes HealthSubtractFactor off. Once the fill is at or below 0.05, the other
        // branch sets it to exactly zero.
        if (healthBarWidth.GetComponent<Image>().fillAmount > 0.05f)
        {
            GameObject.Find("FPSmain").GetComponent<ShakeScreen>().shake = 0.35f;
            if (healthBarWidth.GetComponent<Image>().fillAmount > 0f)
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    GetComponent<AudioSource>().PlayOneShot(playerGetHit, 0.1f);
                }
            }
            healthBarWidth.GetComponent<Image>().fillAmount = healthBarWidth.GetComponent<Image>().fillAmount - HealthSubtractFactor;
        }

        else if (healthBarWidth.GetComponent<Image>().fillAmount <= 0.05f)
        {
            GameObject.Find("FPSmain").GetComponent<ShakeScreen>().shake = 0.35f;
            if (healthBarWidth.GetComponent<Image>().fillAmount > 0f)
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    GetComponent<AudioSource>().PlayOneShot(playerGetHit, 0.1f);
                }
            }
            healthBarWidth.GetComponent<Image>().fillAmount = healthBarWidth.GetComponent<Image>().fillAmount - healthBarWidth.GetComponent<Image>().fillAmount;
        }

        // These sources are switched on or off on every hit, based on the fill after the hit.
        if (healthBarWidth.GetComponent<Image>().fillAmount < 0.35f && lowHealthSound && PlayerPrefs.GetString("SoundOn") == "True" && GameObject.FindGameObjectsWithTag("EnemyRoot").Length > 0)
        {
            lowHealthSound.GetComponent<AudioSource>().enabled = true;
            iNeedMedicSound.GetComponent<AudioSource>().enabled = true;
        }

        else
        {
            lowHealthSound.GetComponent<AudioSource>().enabled = false;
            iNeedMedicSound.GetComponent<AudioSource>().enabled = false;
        }
    }

    void Update()
    {
        // This runs every frame, so the wipe below repeats as long as the distance stays under
        // 4.4.
        if(Application.loadedLevelName=="Level8")
        {
            print(Vector3.Distance(dogGO.transform.position, player.transform.position));
            if (Vector3.Distance(dogGO.transform.position, player.transform.position) < 4.4f)
            {
                if (armourHitsRemaining >= 0 && IhaveArmour)
                {
                    // Only the armour fill is zeroed here, and the hit counter is left unchanged.
                    ArmourBarWidth.GetComponent<Image>().fillAmount = ArmourBarWidth.GetComponent<Image>().fillAmount - ArmourBarWidth.GetComponent<Image>().fillAmount;
                }
                else
                {
                    healthBarWidth.GetComponent<Image>().fillAmount = healthBarWidth.GetComponent<Image>().fillAmount - healthBarWidth.GetComponent<Image>().fillAmount;
                }
            }
        }
    }

	/// <summary>
	/// The object must be inactive again before the next SetActive(true) can fire OnEnable and
	/// count a new hit.
	/// </summary>
	void DisableMe(){
		gameObject.SetActive(false);
	}
}
