/*
 * Runs a store screen with five tabs (weapons, armour, health kits, bullet packs, coin packs).
 * Each tab is browsed by its own index into parallel inspector arrays of textures, prices, names,
 * details and 3D previews. All persistent state lives in PlayerPrefs: cash, stock counts, per-item
 * "Bought" and "Equipped" strings, and the equipped gun and armour indices. Tab handlers set one
 * selection flag, and the navigation and buy handlers branch on it. Navigation moves the index,
 * plays a flip animation and, 0.2 seconds later, calls the matching Change method to refresh the
 * view. Guns and armour are bought once and then equipped, health kits and bullets add to stock
 * counters, and coin packs go to the in-app purchase component.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {

	bool fake = true;
	/// <summary>
	/// Tab selection flags. Start and every tab handler leave one of them true. Start,
	/// playMoveAnimation and buyButtonPressed test them in the order weapon, armour, health kit,
	/// bullets, coins, so the earliest true flag decides the branch.
	/// </summary>
	private bool isWeaponSelected = false;
	private bool isArmourSelected = false;
	private bool isHealthKitSelected = false;
	private bool isBulletsSelected  = false;
	private bool isCoinsSelected = false;


	/// <summary>
	/// Content roots of the five tabs; each tab handler activates its own root and deactivates the
	/// other four.
	/// </summary>
	public GameObject weaponsTabGO;
	public GameObject armourTabGO;
	public GameObject healthKitTabGO;
	public GameObject bulletTabGO;
	public GameObject coinsTabGO;

	/// <summary>
	/// Highlighted versions of the tab buttons, switched in step with the content roots above.
	/// </summary>
	public GameObject weaponsTabGOSelected;
	public GameObject armourTabGOSelected;
	public GameObject healthKitTabGOSelected;
	public GameObject bulletTabGOSelected;
	public GameObject coinsTabGOSelected;

	/// <summary>
	/// Index of the gun on display. PreviousGun and NextGun keep it within 0 to gunsTexture.Length
	/// - 1. It also indexes prices, names, Weapons3D_GO and PlayerPrefs keys such as "Gun3Bought",
	/// so those arrays need at least as many entries as gunsTexture.
	/// </summary>
	private int gunCounter = 0;
	public Texture[] gunsTexture;
	public GameObject gunPlaneGO;
	private Renderer gunPlaneRenderer;

	/// <summary>
	/// Same role as gunCounter for armour, bounded by armourTexture.Length and compared against the
	/// ArmourEquipped preference.
	/// </summary>
	private int armourCounter = 0;
	public Texture[] armourTexture;
	public GameObject armourPlaneGO;
	private Renderer armourPlaneRenderer;

	/// <summary>
	/// Index of the health kit pack on display, bounded by healthKitTexture.Length; it also selects
	/// the entry of giveHealthKits added on purchase.
	/// </summary>
	private int healthKitCounter = 0;
	public Texture[] healthKitTexture;
	public GameObject healthKitPlaneGO;
	private Renderer healthKitPlaneRenderer;

	/// <summary>
	/// Index of the bullet pack on display, bounded by bulletsTexture.Length; it also selects the
	/// entry of giveBullets added on purchase.
	/// </summary>
	private int bulletsCounter = 0;
	public Texture[] bulletsTexture;
	public GameObject bulletsPlaneGO;
	private Renderer bulletsPlaneRenderer;

	/// <summary>
	/// Index of the coin pack on display. BuyCoins maps only the values 0, 1 and 2 to purchase
	/// requests.
	/// </summary>
	private int coinsCounter = 0;
	public Texture[] coinsTexture;
	public GameObject coinsPlaneGO;
	private Renderer coinsPlaneRenderer;


	/// <summary>
	/// Shared purchase widgets. The PurchasedOrNot methods toggle them for whichever tab is active,
	/// so every tab writes to the same set.
	/// </summary>
	public GameObject priceImage;
	public GameObject buyBtn;
	public GameObject purchasedTag;
	public GameObject EquippedTag;
	public GameObject lockGO;

	/// <summary>
	/// Only the Length of this array is read. ChangeGun uses it as the number of spec rows, and
	/// rows 0 to 4 map to damage, range, accuracy, max zoom and reload.
	/// </summary>
	public GameObject[] GunSpecsTotal;
	/// <summary>
	/// ChangeGun clears indices 0 to 4 of each star array, so each array needs at least five
	/// entries. A star count above the array length would index past its end.
	/// </summary>
	public GameObject[] starsOfDamage;
	public GameObject[] starsOfRange;
	public GameObject[] starsOfAccuracy;
	public GameObject[] starsOfMaxZoom;
	public GameObject[] starsOfReload;

	/// <summary>
	/// One star table per gun index, 0 to 9. Entry j is the number of stars lit in spec row j.
	/// ChangeGun has no branch for a gun index above 9, so such a gun would keep cleared stars and
	/// the previous price and name.
	/// </summary>
	public int[] Gun0SpecStars;
    public int[] Gun1SpecStars;
    public int[] Gun2SpecStars;
    public int[] Gun3SpecStars;
    public int[] Gun4SpecStars;
    public int[] Gun5SpecStars;
    public int[] Gun6SpecStars;
    public int[] Gun7SpecStars;
    public int[] Gun8SpecStars;
    public int[] Gun9SpecStars;
    public Text totalCashText;

    /// <summary>
    /// Prices indexed by each tab's counter. Gun, armour, health kit and bullet prices are checked
    /// against TotalCash and deducted from it. Coin prices are only displayed, with a " $" suffix.
    /// </summary>
    public int[] priceOfGunItems;
    public int[] priceOfArmourItems;
    public int[] priceOfHealthKitItems;
    public int[] priceOfBulletsItems;
    public int[] priceOfCoinsItems;

    public Text priceTag;


    public GameObject leftMoveBtn;
    public GameObject rightMoveBtn;

    /// <summary>
    /// Hidden on the weapons tab and enabled by the other four tab handlers.
    /// </summary>
    public Text detailText;
    /// <summary>
    /// The Change methods pick the plain arrays when m_Language is "English" (the default if the
    /// key is absent) and the Chinese arrays when it is "Chinese". Any other value leaves the text
    /// unchanged. Armour and gun names have no Chinese variant here.
    /// </summary>
    public string[] armourDetailText;
    public string[] armourChineseDetailText;
    public string[] healthKitDetailText;
    public string[] healthChineseKitDetailText;
    public string[] bulletsDetailText;
    public string[] bulletsChineseDetailText;
    public string[] coinsDetailText;
    public string[] coinsChineseDetailText;

    public Text nameText;
    public string[] gunsNames;
    public string[] armourNames;
    public string[] healthKitNames;
    public string[] healthChineseKitNames;
    public string[] bulletsNames;
    public string[] bulletsChineseNames;
    public string[] coinsNames;
    public string[] coinsChineseNames;

    /// <summary>
    /// Tag used on the consumable tabs (health kits, bullets, coins). purchasedTag and EquippedTag
    /// serve guns and armour.
    /// </summary>
    public GameObject newPurchasedTag;
    /// <summary>
    /// Insufficient-cash dialogue. notEnoughCash shows it; navigation, tab changes and cancel hide
    /// it.
    /// </summary>
    public GameObject buyDialogue;
    public GameObject cashTex;
    public GameObject coinsTex;
    public AudioClip buttonClick;

    /// <summary>
    /// Amount added to TotalBullets or TotalHealthKits when the pack at the same index is bought.
    /// </summary>
    public int[] giveBullets;
    public int[] giveHealthKits;

    public GameObject BGmusic;
    public Text accountBullets;
    public Text accountHealthKits;

    /// <summary>
    /// Receives the product identifiers chosen in BuyCoins.
    /// </summary>
    public InappPurchases inAppScript;
    /// <summary>
    /// Fade overlays. The fade-in is switched off one second after Start, and the fade-out is
    /// switched on just before the mission selection scene loads.
    /// </summary>
    public GameObject fadeIngameobject;
    public GameObject fadeOutgameobject;

    /// <summary>
    /// Preview models per tab. The Change methods keep only the element at the current counter
    /// active.
    /// </summary>
    public GameObject[] Weapons3D_GO;
    public GameObject[] Armours3D_GO;
    public GameObject[] HealthKits3D_GO;
    public GameObject[] BulletsPack3D_GO;
    public GameObject[] CoinsPack3D_GO;

    public GameObject SelectorGO;
    /// <summary>
    /// Target anchored y of the tab selector. The tab handlers set it, and Update eases the
    /// selector towards it.
    /// </summary>
    private float selectorYpos = 215;
    

    public Text deletemeaftertest;

    /// <summary>
    /// Marks gun 0 as bought on every load, before Start runs, so the default equipped gun never
    /// appears locked.
    /// </summary>
    void Awake ()
    {
    	PlayerPrefs.SetString("Gun0Bought","True");
    }




	// Use this for initialization
	void Start () {

		// Restores normal time. The Invoke delays used here and the deltaTime-based selector
		// easing all run on scaled time and would stall at a scale of 0.
		Time.timeScale = 1;





		print("pref: "+ PlayerPrefs.GetString("MusicOn"));
		// Turns the music object on only when MusicOn is exactly "True"; any other value leaves
		// that object as it is.
		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			BGmusic.SetActive(true);
		}

		// gunCounter is still 0 at this point, so ChangeGun fills in the stars, price, name and
		// model of the first gun.
		if(gunCounter==0)
			{
					ChangeGun();
					GunPurchasedOrNot();
			}

		// The weapon flag is set just before the chain, so at startup the chain runs only the gun
		// branch.
		isWeaponSelected = true;
		if(isWeaponSelected==true)
		{
			GunPurchasedOrNot();
		}
		else if(isArmourSelected == true)
		{
			ArmourPurchasedOrNot();
		}
		else if(isHealthKitSelected == true)
		{
		   HealthKitPurchasedOrNot();
		}
		else if(isBulletsSelected == true)
		{
		   BulletsPurchasedOrNot();
		}
		else if(isCoinsSelected == true)
		{
		   CoinsPurchasedOrNot();
		}


		// Doubles the playback speed of the flip clip on each preview plane, halving its length.
		// playMoveAnimation relies on this clip name existing on every plane.
		gunPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		armourPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		healthKitPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		bulletsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		coinsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");

		// First-run defaults: gun 0 equipped, armour index 10, 25 bullets and 10 health kits. The
		// HasKey guards keep any saved values. With armour index 10, CheckArmourEquippedorNot
		// marks an armour as equipped only if the counter reaches 10.
		if(!PlayerPrefs.HasKey("GunEquipped"))
		{
			PlayerPrefs.SetInt("GunEquipped", 0);
		}
		if(!PlayerPrefs.HasKey("ArmourEquipped"))
		{
			PlayerPrefs.SetInt("ArmourEquipped", 10);
		}
		if(!PlayerPrefs.HasKey("TotalBullets"))
		{
			PlayerPrefs.SetInt("TotalBullets", 25);
		}
		if(!PlayerPrefs.HasKey("TotalHealthKits"))
		{
			PlayerPrefs.SetInt("TotalHealthKits", 10);
		}

		accountBullets.text = ""+PlayerPrefs.GetInt("TotalBullets");
		accountHealthKits.text = ""+PlayerPrefs.GetInt("TotalHealthKits");

		// Leaves the fade-in overlay up for one second, then hides it through OffFader.
		Invoke("OffFader",1.0f);

	}

	void OffFader()
	{
		fadeIngameobject.SetActive(false);
	}
	void OnFader()
	{
		fadeOutgameobject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

		// Eases the selector's y towards selectorYpos by a fraction of deltaTime*5 each frame. At
		// 60 fps that fraction is about 0.083, so moving from 215 to 107 covers about 9 units on
		// the first frame and slows as it nears the target.
		SelectorGO.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.x,Mathf.Lerp(SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.y,selectorYpos,Time.deltaTime*5f),SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.z);

		// Escape (also the Android back key in Unity) returns to the main menu scene.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu_New_backup");
		}

		// Re-reads TotalCash every frame, so cash changes made outside this class still show up.
		totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");






	
	}

	public void BackToMainMenu()
	{
		clickSound();
		Application.LoadLevel("MainMenu_New_backup");
	}


	/// <summary>
	/// Steps back on whichever tab is active, despite its name. Only the selected tab's counter
	/// moves. At index 0 nothing happens: no sound and no animation. The purchased tag animator is
	/// stopped first so a purchase pulse does not carry over to the next item.
	/// </summary>
	public void PreviousGun()
	{
		buyDialogue.SetActive(false);

		purchasedTag.GetComponent<Animator>().enabled = false;
		if(gunCounter>=1 && isWeaponSelected==true)
		{
			gunCounter--;
			playMoveAnimation();
		}

		if(armourCounter>=1 && isArmourSelected==true)
		{
			armourCounter--;
			playMoveAnimation();
		}

		if(healthKitCounter>=1 && isHealthKitSelected==true)
		{
			healthKitCounter--;
			playMoveAnimation();
		}

		if(bulletsCounter>=1 && isBulletsSelected==true)
		{
			bulletsCounter--;
			playMoveAnimation();
		}

		if(coinsCounter>=1 && isCoinsSelected==true)
		{
			coinsCounter--;
			playMoveAnimation();
		}
	}
	/// <summary>
	/// Mirror of PreviousGun. Each counter stops at its texture array's last index, so the texture
	/// arrays set how many items each tab has.
	/// </summary>
	public void NextGun()
	{
		buyDialogue.SetActive(false);

		print ("animation : " + gunPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation"));
		purchasedTag.GetComponent<Animator>().enabled = false;
		if(gunCounter<gunsTexture.Length-1 && isWeaponSelected==true)
		{
			gunCounter++;
			playMoveAnimation();
		}

		if(armourCounter<armourTexture.Length-1 && isArmourSelected==true)
		{
			armourCounter++;
			playMoveAnimation();
		}

		if(healthKitCounter<healthKitTexture.Length-1 && isHealthKitSelected==true)
		{
			healthKitCounter++;
			playMoveAnimation();
		}

		if(bulletsCounter<bulletsTexture.Length-1 && isBulletsSelected==true)
		{
			bulletsCounter++;
			playMoveAnimation();
		}

		if(coinsCounter<coinsTexture.Length-1 && isCoinsSelected==true)
		{
			coinsCounter++;
			playMoveAnimation();
		}
	}
	/// <summary>
	/// Invoked 0.2 s after the flip starts, and directly from Start. It clears all 25 stars, sets
	/// the equipped tag, swaps texture and model, then lights stars from the current gun's table.
	/// For example, a table starting {4, 2} lights starsOfDamage[0..3] and starsOfRange[0..1].
	/// GunPurchasedOrNot runs last and overrides the purchased tag that CheckGunEquippedorNot set.
	/// </summary>
	public void ChangeGun()
	{
		EquippedTag.GetComponent<Animator>().enabled = false;

		// Clears five slots per row, whatever the gun's star counts, so stars from the previously
		// shown gun do not remain lit.
		for(int i=0;i<5;i++)
		{
			starsOfDamage[i].SetActive(false);
			starsOfRange[i].SetActive(false);
			starsOfAccuracy[i].SetActive(false);
			starsOfMaxZoom[i].SetActive(false);
			starsOfReload[i].SetActive(false);
		}
		CheckGunEquippedorNot();
		gunPlaneGO.GetComponent<Renderer>().material.mainTexture = gunsTexture[gunCounter];

		// Exactly one gun model stays active: the one whose index equals gunCounter.
		for(int i=0; i< Weapons3D_GO.Length; i++)
		{
			if(i != gunCounter)
			{
			    Weapons3D_GO[i].SetActive(false);
			}
			else
			{
				Weapons3D_GO[i].SetActive(true);
			}
		}

		// The ten branches below differ only in which GunNSpecStars table they read.
		if(gunCounter==0)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun0SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}

			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==1)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun1SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==2)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun2SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}

			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==3)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun3SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==4)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun4SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==5)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun5SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==6)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun6SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==7)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun7SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==8)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun8SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		if(gunCounter==9)
		{
			for(int j=0; j<GunSpecsTotal.Length; j++)
			{
				for(int k=0;k<Gun9SpecStars[j];k++)
				{
					if(j==0)
						starsOfDamage[k].SetActive(true);
					if(j==1)
						starsOfRange[k].SetActive(true);
					if(j==2)
						starsOfAccuracy[k].SetActive(true);
					if(j==3)
						starsOfMaxZoom[k].SetActive(true);
					if(j==4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = ""+priceOfGunItems[gunCounter];
			nameText.text = ""+gunsNames[gunCounter];
		}

		// Runs after the equipped check so the final visibility of price, buy button, lock and
		// purchased tag comes from the bought and equipped state.
		GunPurchasedOrNot();
	}

	/// <summary>
	/// Armour counterpart of ChangeGun, without stars. It refreshes texture, model, price, name and
	/// detail. Then it sets the equipped and purchased tags through CheckArmourEquippedorNot and
	/// lets ArmourPurchasedOrNot settle the buy widgets.
	/// </summary>
	void ChangeArmour()
	{
		EquippedTag.GetComponent<Animator>().enabled = false;
		armourPlaneGO.GetComponent<Renderer>().material.mainTexture = armourTexture[armourCounter];

		for(int i=0; i< Armours3D_GO.Length; i++)
		{
			if(i != armourCounter)
			{
			    Armours3D_GO[i].SetActive(false);
			}
			else
			{
				Armours3D_GO[i].SetActive(true);
			}
		}

		priceTag.text = ""+priceOfArmourItems[armourCounter];
		nameText.text = ""+armourNames[armourCounter];
		// Detail text follows the language preference; the armour name above does not.
		if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
            detailText.text = ""+armourDetailText[armourCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            detailText.text = ""+armourChineseDetailText[armourCounter];
        }
		CheckArmourEquippedorNot();
		ArmourPurchasedOrNot();
	}

	/// <summary>
	/// Starts by writing "False" to this kit's Bought key. As a result, a kit shows its buy button
	/// again once the view changes, and the key only marks a pack as just bought. Kits can be
	/// bought repeatedly.
	/// </summary>
	void ChangeHealthKit()
	{
		forgetHealthKitPurchased();
		EquippedTag.GetComponent<Animator>().enabled = false;
		healthKitPlaneGO.GetComponent<Renderer>().material.mainTexture = healthKitTexture[healthKitCounter];

		for(int i=0; i< HealthKits3D_GO.Length; i++)
		{
			if(i != healthKitCounter)
			{
			    HealthKits3D_GO[i].SetActive(false);
			}
			else
			{
				HealthKits3D_GO[i].SetActive(true);
			}
		}

		priceTag.text = ""+priceOfHealthKitItems[healthKitCounter];
		if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
		    nameText.text = ""+healthKitNames[healthKitCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            nameText.text = ""+healthChineseKitNames[healthKitCounter];
        }
        if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
            detailText.text = ""+healthKitDetailText[healthKitCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            detailText.text = ""+healthChineseKitDetailText[healthKitCounter];
        }
		HealthKitPurchasedOrNot();
	}

	/// <summary>
	/// Same flow as ChangeHealthKit for bullet packs. The Bought key is reset after the model swap
	/// and before the labels are set.
	/// </summary>
	void ChangeBullets()
	{
		EquippedTag.GetComponent<Animator>().enabled = false;
		bulletsPlaneGO.GetComponent<Renderer>().material.mainTexture = bulletsTexture[bulletsCounter];

		for(int i=0; i< BulletsPack3D_GO.Length; i++)
		{
			if(i != bulletsCounter)
			{
			    BulletsPack3D_GO[i].SetActive(false);
			}
			else
			{
				BulletsPack3D_GO[i].SetActive(true);
			}
		}
		forgetBulletsPurchased();
		priceTag.text = ""+priceOfBulletsItems[bulletsCounter];
		if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
		    nameText.text = ""+bulletsNames[bulletsCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
        nameText.text = ""+bulletsChineseNames[bulletsCounter];
        }
        if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
            detailText.text = ""+bulletsDetailText[bulletsCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            detailText.text = ""+bulletsChineseDetailText[bulletsCounter];
        }
		BulletsPurchasedOrNot();
	}

	/// <summary>
	/// Same flow for coin packs. The price gets a " $" suffix because these are priced in money,
	/// not in-game cash.
	/// </summary>
	void ChangeCoins()
	{
		EquippedTag.GetComponent<Animator>().enabled = false;
		coinsPlaneGO.GetComponent<Renderer>().material.mainTexture = coinsTexture[coinsCounter];

		for(int i=0; i< CoinsPack3D_GO.Length; i++)
		{
			if(i != coinsCounter)
			{
			    CoinsPack3D_GO[i].SetActive(false);
			}
			else
			{
				CoinsPack3D_GO[i].SetActive(true);
			}
		}
		forgetCoinsPurchased();
		priceTag.text = ""+priceOfCoinsItems[coinsCounter]+ " $";
		if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
	        nameText.text = ""+coinsNames[coinsCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            nameText.text = ""+coinsChineseNames[coinsCounter];
        }
        if(PlayerPrefs.GetString("m_Language","English").ToString()=="English")
        {
            detailText.text = ""+coinsDetailText[coinsCounter];
        }
        else if(PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese")
        {
            detailText.text = ""+coinsChineseDetailText[coinsCounter];
        }

		CoinsPurchasedOrNot();
	}


	/// <summary>
	/// Plays the flip clip on the active tab's plane, restarting it if it is already playing
	/// (StopSameLayer). It then schedules the matching Change method. Rapid clicks can queue
	/// several Change calls, but each reads the counter when it runs, so all of them show the
	/// latest index.
	/// </summary>
	public void playMoveAnimation()
	{
		clickSound();
		 print("inside play animation");
		 gunPlaneGO.GetComponent<Animation>().enabled = false;
		 gunPlaneGO.GetComponent<Animation>().enabled = true;
		 if(isWeaponSelected==true)
		 {
		 	gunPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
		 	Invoke("ChangeGun",0.2f);
			
		}
		 else if(isArmourSelected==true)
		 {
		 	armourPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
		 	Invoke("ChangeArmour",0.2f);
		 	
		}
		 else if(isHealthKitSelected==true)
		 {
		 	healthKitPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
		 	Invoke("ChangeHealthKit",0.2f);
		}
		 else if(isBulletsSelected==true)
		 {
		 	bulletsPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
		 	Invoke("ChangeBullets",0.2f);
		}
		 else if(isCoinsSelected==true)
		 {
		 	coinsPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
		 	Invoke("ChangeCoins",0.2f);
		}



	}

	/// <summary>
	/// Bought guns hide price, currency icons, buy button and lock, and show the purchased tag
	/// unless the gun is the equipped one. Unbought guns show price with the coin icon, the buy
	/// button and the lock. The key is built from the index, for example "Gun3Bought".
	/// </summary>
	void GunPurchasedOrNot()
	{
		purchasedTag.SetActive(false);
		if(PlayerPrefs.GetString("Gun"+gunCounter+"Bought")=="True")
		{
			priceImage.SetActive(false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive(false);
			if(gunCounter!=PlayerPrefs.GetInt("GunEquipped"))
			{
				purchasedTag.SetActive(true);
			}
			else
			{
				purchasedTag.SetActive(false);
			}
			lockGO.SetActive(false);


		}
		else
		{
			priceImage.SetActive(true);
			cashTex.SetActive(false);
			coinsTex.SetActive(true);
			buyBtn.SetActive(true);
			purchasedTag.SetActive(false);
			lockGO.SetActive(true);
		}
	}

	/// <summary>
	/// Armour version of GunPurchasedOrNot, keyed on "Armour" + index + "Bought" and compared with
	/// ArmourEquipped.
	/// </summary>
	void ArmourPurchasedOrNot()
	{
		purchasedTag.SetActive(false);
		if(PlayerPrefs.GetString("Armour"+armourCounter+"Bought")=="True")
		{
			priceImage.SetActive(false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive(false);
			if(armourCounter!=PlayerPrefs.GetInt("ArmourEquipped"))
			{
				purchasedTag.SetActive(true);
			}
			else
			{
				purchasedTag.SetActive(false);
			}
			lockGO.SetActive(false);
		}
		else
		{
			priceImage.SetActive(true);
			coinsTex.SetActive(true);
			cashTex.SetActive(false);
			buyBtn.SetActive(true);
			purchasedTag.SetActive(false);
			lockGO.SetActive(true);
		}
	}

	/// <summary>
	/// For consumables the just-bought state shows newPurchasedTag instead of the purchased tag,
	/// and the lock is not touched.
	/// </summary>
	void HealthKitPurchasedOrNot()
	{
		if(PlayerPrefs.GetString("HealthKit"+healthKitCounter+"Bought")=="True")
		{
			priceImage.SetActive(false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive(false);
			newPurchasedTag.SetActive(true);
		}
		else
		{
			priceImage.SetActive(true);
			coinsTex.SetActive(true);
			cashTex.SetActive(false);
			buyBtn.SetActive(true);
			newPurchasedTag.SetActive(false);
		}
	}

	/// <summary>
	/// Bullet version of HealthKitPurchasedOrNot, keyed on "Bullets" + index + "Bought".
	/// </summary>
	void BulletsPurchasedOrNot()
	{
		if(PlayerPrefs.GetString("Bullets"+bulletsCounter+"Bought")=="True")
		{
			priceImage.SetActive(false);
			cashTex.SetActive(false);
			buyBtn.SetActive(false);
			coinsTex.SetActive(false);
			newPurchasedTag.SetActive(true);
		}
		else
		{
			priceImage.SetActive(true);
			cashTex.SetActive(false);
			coinsTex.SetActive(true);
			buyBtn.SetActive(true);
			newPurchasedTag.SetActive(false);
		}
	}

	/// <summary>
	/// Unbought coin packs show the cash icon rather than the coin icon, matching the money price.
	/// The bought branch leaves the coin icon as it was.
	/// </summary>
	void CoinsPurchasedOrNot()
	{
		if(PlayerPrefs.GetString("Coins"+coinsCounter+"Bought")=="True")
		{
			priceImage.SetActive(false);
			cashTex.SetActive(false);
			buyBtn.SetActive(false);
			newPurchasedTag.SetActive(true);
		}
		else
		{
			priceImage.SetActive(true);
			cashTex.SetActive(true);
			coinsTex.SetActive(false);
			buyBtn.SetActive(true);
			newPurchasedTag.SetActive(false);
		}
	}

	/// <summary>
	/// Routes the single buy button to the purchase method of the selected tab.
	/// </summary>
	public void buyButtonPressed()
	{
		clickSound();
		if(isWeaponSelected==true)
		{
			BuyGun() ;
		}
		else if(isArmourSelected == true)
		{
			BuyArmour();
		}
		else if(isHealthKitSelected == true)
		{
		   BuyHealthKit();
		}
		else if(isBulletsSelected == true)
		{
		   BuyBullets();
		}
		else if(isCoinsSelected == true)
		{
		   BuyCoins();
		}

	}

	/// <summary>
	/// Buys only when cash is at least the price, so equal cash is enough. For example, with 500
	/// cash and a price of 300, the gun is marked bought, 200 is saved, and SelectBtnClicked equips
	/// it at once. Otherwise the insufficient-cash dialogue opens.
	/// </summary>
	void BuyGun()
	{
		if(PlayerPrefs.GetInt("TotalCash")>=priceOfGunItems[gunCounter])
		{
			PlayerPrefs.SetString("Gun"+gunCounter+"Bought","True");
			GunPurchasedOrNot();
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-priceOfGunItems[gunCounter]);
			purchasedTag.GetComponent<Animator>().enabled = true;
			totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
			SelectBtnClicked();
		}
		else
		{
			notEnoughCash();
		}
	}

	/// <summary>
	/// Armour counterpart of BuyGun. A successful purchase also equips the armour immediately
	/// through SelectBtnClicked.
	/// </summary>
	void BuyArmour()
	{
		if(PlayerPrefs.GetInt("TotalCash")>=priceOfArmourItems[armourCounter])
		{
			PlayerPrefs.SetString("Armour"+armourCounter+"Bought","True");
			ArmourPurchasedOrNot();
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-priceOfArmourItems[armourCounter]);
			purchasedTag.GetComponent<Animator>().enabled = true;
			totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
			SelectBtnClicked();
		}
		else
		{
			notEnoughCash();
		}
	}

	/// <summary>
	/// Starts the newPurchasedTag animator before the cash check, so it runs even when cash is
	/// short. On success it deducts the price and adds the pack size. For example, 250 cash, price
	/// 100, giveHealthKits 5 and 10 kits become 150 cash and 15 kits.
	/// </summary>
	void BuyHealthKit()
	{
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		if(PlayerPrefs.GetInt("TotalCash")>=priceOfHealthKitItems[healthKitCounter])
		{
			PlayerPrefs.SetString("HealthKit"+healthKitCounter+"Bought","True");
			HealthKitPurchasedOrNot();
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-priceOfHealthKitItems[healthKitCounter]);
			purchasedTag.GetComponent<Animator>().enabled = true;
			totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
			PlayerPrefs.SetInt("TotalHealthKits",PlayerPrefs.GetInt("TotalHealthKits")+giveHealthKits[healthKitCounter]);
			accountHealthKits.text = ""+PlayerPrefs.GetInt("TotalHealthKits");
		}
		else
		{
			notEnoughCash();
		}
	}

	/// <summary>
	/// Bullet counterpart of BuyHealthKit, adding giveBullets[bulletsCounter] to TotalBullets.
	/// </summary>
	void BuyBullets()
	{
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		if(PlayerPrefs.GetInt("TotalCash")>=priceOfBulletsItems[bulletsCounter])
		{
			PlayerPrefs.SetString("Bullets"+bulletsCounter+"Bought","True");
			BulletsPurchasedOrNot();
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-priceOfBulletsItems[bulletsCounter]);
			purchasedTag.GetComponent<Animator>().enabled = true;
			totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
			PlayerPrefs.SetInt("TotalBullets",PlayerPrefs.GetInt("TotalBullets")+giveBullets[bulletsCounter]);
			accountBullets.text = ""+PlayerPrefs.GetInt("TotalBullets");
		}
		else
		{
			notEnoughCash();
		}
	}

	/// <summary>
	/// Sends a product identifier to the in-app purchase component for indices 0 to 2. Other
	/// indices do nothing, and this method changes no PlayerPrefs itself.
	/// </summary>
	void BuyCoins()
	{
		if(coinsCounter==0)
		{
			inAppScript.Purchase("mini_coins");
		}
		if(coinsCounter==1)
		{
			inAppScript.Purchase("medium_coins");
		}
		if(coinsCounter==2)
		{
			inAppScript.Purchase("large_coins");
		}
	}

	/// <summary>
	/// Switches to the weapons tab without calling ChangeGun, so the last gun viewed stays on
	/// screen. The lock is shown first and then hidden by GunPurchasedOrNot if the gun is bought.
	/// CheckGunEquippedorNot runs last and decides the purchased and equipped tags.
	/// </summary>
	public void WeaponsClicked()
	{
		selectorYpos = 215;
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		gunPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		nameText.text = ""+gunsNames[gunCounter];
		detailText.enabled = false;
		lockGO.SetActive(true);
		isWeaponSelected = true;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected  = false;
		isCoinsSelected = false;
		weaponsTabGO.SetActive(true);
		armourTabGO.SetActive(false);
		healthKitTabGO.SetActive(false);
		bulletTabGO.SetActive(false);
		coinsTabGO.SetActive(false);
		weaponsTabGOSelected.SetActive(true);
		armourTabGOSelected.SetActive(false);
		healthKitTabGOSelected.SetActive(false);
		bulletTabGOSelected.SetActive(false);
		coinsTabGOSelected.SetActive(false);
		GunPurchasedOrNot();
		CheckGunEquippedorNot();
		priceTag.text = ""+priceOfGunItems[gunCounter];
	}

	/// <summary>
	/// Calls ChangeArmour directly, without the flip, so the view is filled before the flags
	/// change. ChangeArmour reads only armourCounter, not the flags.
	/// </summary>
	public void ArmourClicked()
	{
		selectorYpos = 107;
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		armourPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		lockGO.SetActive(true);
		ChangeArmour();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = true;
		isHealthKitSelected = false;
		isBulletsSelected  = false;
		isCoinsSelected = false;
		weaponsTabGO.SetActive(false);
		armourTabGO.SetActive(true);
		healthKitTabGO.SetActive(false);
		bulletTabGO.SetActive(false);
		coinsTabGO.SetActive(false);
		weaponsTabGOSelected.SetActive(false);
		armourTabGOSelected.SetActive(true);
		healthKitTabGOSelected.SetActive(false);
		bulletTabGOSelected.SetActive(false);
		coinsTabGOSelected.SetActive(false);
		ArmourPurchasedOrNot();
		priceTag.text = ""+priceOfArmourItems[armourCounter];
	}

	/// <summary>
	/// Hides all three tags and resets the current kit's Bought key, so the tab always opens with
	/// the buy button available. The selector target of -1 places it between the armour and bullets
	/// positions.
	/// </summary>
	public void HealthKitClicked()
	{
		selectorYpos = -1f;
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		healthKitPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetHealthKitPurchased();
		lockGO.SetActive(false);
		ChangeHealthKit();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = true;
		isBulletsSelected  = false;
		isCoinsSelected = false;
		weaponsTabGO.SetActive(false);
		armourTabGO.SetActive(false);
		healthKitTabGO.SetActive(true);
		bulletTabGO.SetActive(false);
		coinsTabGO.SetActive(false);
		weaponsTabGOSelected.SetActive(false);
		armourTabGOSelected.SetActive(false);
		healthKitTabGOSelected.SetActive(true);
		bulletTabGOSelected.SetActive(false);
		coinsTabGOSelected.SetActive(false);
		HealthKitPurchasedOrNot();
		priceTag.text = ""+priceOfHealthKitItems[healthKitCounter];
	}

	/// <summary>
	/// Bullet tab counterpart of HealthKitClicked, with its own selector position and Bought reset.
	/// </summary>
	public void BulletsClicked()
	{
		selectorYpos = -107;
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		bulletsPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetBulletsPurchased();
		lockGO.SetActive(false);
		ChangeBullets();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected  = true;
		isCoinsSelected = false;
		weaponsTabGO.SetActive(false);
		armourTabGO.SetActive(false);
		healthKitTabGO.SetActive(false);
		bulletTabGO.SetActive(true);
		coinsTabGO.SetActive(false);
		weaponsTabGOSelected.SetActive(false);
		armourTabGOSelected.SetActive(false);
		healthKitTabGOSelected.SetActive(false);
		bulletTabGOSelected.SetActive(true);
		coinsTabGOSelected.SetActive(false);
		BulletsPurchasedOrNot();
		priceTag.text = ""+priceOfBulletsItems[bulletsCounter];
	}

	/// <summary>
	/// Coin tab counterpart. Here the lock is hidden after ChangeCoins instead of before, and the
	/// price again carries the " $" suffix.
	/// </summary>
	public void CoinsClicked()
	{
		selectorYpos = -215;
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		coinsPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetCoinsPurchased();
		ChangeCoins();
		lockGO.SetActive(false);
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected  = false;
		isCoinsSelected = true;
		weaponsTabGO.SetActive(false);
		armourTabGO.SetActive(false);
		healthKitTabGO.SetActive(false);
		bulletTabGO.SetActive(false);
		coinsTabGO.SetActive(true);
		weaponsTabGOSelected.SetActive(false);
		armourTabGOSelected.SetActive(false);
		healthKitTabGOSelected.SetActive(false);
		bulletTabGOSelected.SetActive(false);
		coinsTabGOSelected.SetActive(true);
		CoinsPurchasedOrNot();
		priceTag.text = ""+priceOfCoinsItems[coinsCounter]+ " $";
	}

	/// <summary>
	/// Each of these three writes "False" to the current index's Bought key. This is what makes
	/// consumable purchases repeatable and resets the just-bought tag.
	/// </summary>
	void forgetHealthKitPurchased()
	{
		PlayerPrefs.SetString("HealthKit"+healthKitCounter+"Bought","False");
	}
	void forgetBulletsPurchased()
	{
		PlayerPrefs.SetString("Bullets"+bulletsCounter+"Bought","False");
	}
	void forgetCoinsPurchased()
	{
		PlayerPrefs.SetString("Coins"+coinsCounter+"Bought","False");
	}

	/// <summary>
	/// Writes False to every gun and every armour Equipped string, whatever the tab. It then sets
	/// True, plus the GunEquipped or ArmourEquipped index, only for the selected tab's item.
	/// Equipping armour therefore also clears all GunNEquipped strings, while the GunEquipped index
	/// stays unchanged.
	/// </summary>
	public void SelectBtnClicked()
	{
		clickSound();
		EquippedTag.GetComponent<Animator>().enabled = true;
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		for(int i=0; i<gunsTexture.Length; i++)
		{
			PlayerPrefs.SetString("Gun"+i+"Equipped","False");
		}
		if(isWeaponSelected==true)
		{
			PlayerPrefs.SetString("Gun"+gunCounter+"Equipped","True");
			PlayerPrefs.SetInt("GunEquipped", gunCounter);
			EquippedTag.SetActive(true);
			purchasedTag.SetActive(false);
		}

		for(int i=0; i<armourTexture.Length; i++)
		{
			PlayerPrefs.SetString("Armour"+i+"Equipped","False");
		}
		if(isArmourSelected==true)
		{
			purchasedTag.SetActive(false);
			PlayerPrefs.SetString("Armour"+armourCounter+"Equipped","True");
			PlayerPrefs.SetInt("ArmourEquipped",armourCounter);
			EquippedTag.SetActive(true);
			purchasedTag.SetActive(false);
		}
	}
	/// <summary>
	/// Rebuilds the per-gun Equipped strings from the GunEquipped index: every other index gets
	/// False, and the shown gun gets True only if it is the equipped one. Then it shows either the
	/// equipped tag or, for a bought but unequipped gun, the purchased tag.
	/// </summary>
	void CheckGunEquippedorNot()
	{
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);
		for(int i=0; i<gunsTexture.Length; i++)
		{
			if(i!=PlayerPrefs.GetInt("GunEquipped"))

			{
				PlayerPrefs.SetString("Gun"+i+"Equipped","False");
			}
		}
		if(gunCounter==PlayerPrefs.GetInt("GunEquipped"))

		{
			PlayerPrefs.SetString("Gun"+gunCounter+"Equipped","True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		}
		else
		{
			EquippedTag.SetActive(false);
			if(PlayerPrefs.GetString("Gun"+gunCounter+"Bought")=="True")
			{
				purchasedTag.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Armour version of CheckGunEquippedorNot, driven by ArmourEquipped. It also stops the
	/// equipped and new-purchase animators.
	/// </summary>
	void CheckArmourEquippedorNot()
	{
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);


		for(int i=0; i<armourTexture.Length; i++)
		{
			if(i!=PlayerPrefs.GetInt("ArmourEquipped"))
			{
				PlayerPrefs.SetString("Armour"+i+"Equipped","False");
			}
		}
		print(PlayerPrefs.GetInt("ArmourEquipped") +" purchased");
		if(armourCounter==PlayerPrefs.GetInt("ArmourEquipped"))
		{
			PlayerPrefs.SetString("Armour"+armourCounter+"Equipped","True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		}
		else
		{
			EquippedTag.SetActive(false);
			if(PlayerPrefs.GetString("Armour"+armourCounter+"Bought")=="True")
			{
				purchasedTag.SetActive(true);
			}
		}
	}


	/// <summary>
	/// Leaves the insufficient-cash dialogue and opens the coins tab. The click sound plays twice
	/// because CoinsClicked plays it too.
	/// </summary>
	public void GetCoinsClicked()
	{
		clickSound();
		buyDialogue.SetActive(false);
		CoinsClicked();
	}

	public void cancelClicked()
	{
		clickSound();
		buyDialogue.SetActive(false);
	}


	/// <summary>
	/// Opens the insufficient-cash dialogue, which offers a way to the coins tab or cancel.
	/// </summary>
	void notEnoughCash()
	{
		clickSound();
		buyDialogue.SetActive(true);
	}

	/// <summary>
	/// Shows the fade-out overlay and loads the mission selection scene one second later.
	/// </summary>
	public void LevelSelectionLoad()
	{
		clickSound();
		OnFader();
		Invoke("LoadSelection",1f);
	}

	void LoadSelection()
	{
		Application.LoadLevel("MissionSelection");
	}

	/// <summary>
	/// Plays only when SoundOn is exactly "True". It needs an AudioSource on the same GameObject,
	/// and a volume scale of 2 doubles the clip's loudness.
	/// </summary>
	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
		}
	}

}
