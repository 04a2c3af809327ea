/*
 * Runs a shop screen with tabs for jets, guided missiles, missiles and coins, each shown by
 * toggling an item group and a panel while a rotator panel eases toward the tab's angle. The
 * selection flags decide which index, price array and stock counter the arrow buttons, price tag
 * and buy path act on. Coins, missile stocks, owned jets and the equipped jet live in PlayerPrefs:
 * BuyWithCoins debits TotalCash, BuyDone credits the item, and CheckBuyPurchaseSelectBtn redraws
 * the jet controls from the stored keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JetStoreController : MonoBehaviour {
	public GameObject rotatorPanel;
	float tempAngle;
	/// <summary>
	/// Target z rotation for rotatorPanel; the tab methods set 40, 20, 0 or -20 and Update eases
	/// toward it.
	/// </summary>
	float Z_angleValue = 40;
	bool rotateRotator = true;

	// All Game-Objects
	public GameObject[] AllJetsGO;
	public GameObject[] AllCoinsGO;
	public GameObject[] AllGuidedMissilesGO;
	public GameObject[] AllMissilesGO;


	// Selection Booleans
	public bool isGuidedMissileSelected = false;
	public bool isMissileSelected = false;
	public bool isCoinsSelected = false;
	public bool isJetsSelected = true;

	// Current Item Identifier
	int currentJet;
	int currentCoin;
	int currentGUIMissile;
	int currentMissile;


	// All Items
	public GameObject AllJets;
	public GameObject AllGuidedMissiles;
	public GameObject AllMissiles;
	public GameObject AllCoins;

	// Items Panels
	public GameObject jetsPanel;
	public GameObject guidedMissilesPanel;
	public GameObject missilesPanel;
	public GameObject coinsPanel;

	public GameObject BuyButtonNormalGO;
	
	public Text totalMissilesText;
	public Text totalGuidedMissilesText;
	public Text totalCashText;

	public GameObject PurchasedTexture;
	public GameObject BuyBtn;
	public GameObject SelectBtn;
	public GameObject EquippedJets;

	/// <summary>
	/// Prices are read at each category's current index; giveGUImissiles and giveMissiles hold how
	/// many rounds each pack adds in BuyDone.
	/// </summary>
	public int[] JetPrices;
	public int[] GuidedMissilesPrices;
	public int[] MissilesPrices;
	public int[] giveGUImissiles;
	public int[] giveMissiles;

	public GameObject GUIMissilesStar;
	public GameObject MissilesStart;
	public Text PriceTag;
	public string NextScene;
	public GameObject notEnoughCOins;
	public GameObject fakeEnoughCoinsBlocker;
	public GameObject nextBtnGO;
	public GameObject loadingTex;

	public AudioClip buttonClickSound;

	AsyncOperation asyncvar;
	/// <summary>
	/// Runs before Start, so the jet controls are set from any stored JetSelected; on a first
	/// launch GetInt returns 0 and jet 0 shows as equipped.
	/// </summary>
	void Awake()
	{
		// Restores normal time; at a scale of 0 the rotator easing in Update, which scales by
		// Time.deltaTime, would not move.
		Time.timeScale = 1;
		CheckBuyPurchaseSelectBtn();
		AdjustPriceTag();
	}


	// Setting Up
	void Start () 
	{
		
		// Seeds each missing key once: TotalCash 0, guided missiles 10, missiles 15, and on first
		// launch jet 0 equipped with Jet0 to Jet10 stored as owned.
		if(!PlayerPrefs.HasKey("TotalCash"))
		{
			PlayerPrefs.SetInt("TotalCash",0);
		}
		if(!PlayerPrefs.HasKey("JetSelected"))
		{
			PlayerPrefs.SetInt("JetSelected",0);
			PlayerPrefs.SetString("Jet0Purchased","True");
			PlayerPrefs.SetString("Jet1Purchased","True");
			PlayerPrefs.SetString("Jet2Purchased","True");
			PlayerPrefs.SetString("Jet3Purchased","True");
			PlayerPrefs.SetString("Jet4Purchased","True");
			PlayerPrefs.SetString("Jet5Purchased","True");
			PlayerPrefs.SetString("Jet6Purchased","True");
			PlayerPrefs.SetString("Jet7Purchased","True");
			PlayerPrefs.SetString("Jet8Purchased","True");
			PlayerPrefs.SetString("Jet9Purchased","True");
			PlayerPrefs.SetString("Jet10Purchased","True");

			// Jets are still selected and currentJet is 0 here, so this stores JetSelected 0 again
			// and redraws jet 0 as equipped.
			SelectionDone();
		}
		if(!PlayerPrefs.HasKey("NoOfGuidedMissiles"))
		{
			PlayerPrefs.SetInt("NoOfGuidedMissiles",10);
		}
		if(!PlayerPrefs.HasKey("NoOfMissiles"))
		{
			PlayerPrefs.SetInt("NoOfMissiles",15);
		}

		totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
		totalGuidedMissilesText.text = ""+PlayerPrefs.GetInt("NoOfGuidedMissiles");
		totalMissilesText.text = ""+PlayerPrefs.GetInt("NoOfMissiles");
		AdjustPriceTag();
	}

	void Update()
	{
		// Moves the z angle twice the frame time of the way to Z_angleValue each frame, taking the
		// shorter way round; at 60 fps from 0 to 40 the first frame moves about 1.3 degrees.
		tempAngle = Mathf.LerpAngle(rotatorPanel.GetComponent<RectTransform>().localEulerAngles.z,Z_angleValue,Time.deltaTime*2f);
		rotatorPanel.GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,tempAngle);
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			Application.LoadLevel("JetAirMainMenu");
			ClickSound();
		}
	}
	public void JetsSelected()
	{
		Z_angleValue = 40;
		isJetsSelected = true;
		isGuidedMissileSelected = false;
		isMissileSelected = false;
		isCoinsSelected = false;
		
		AllGuidedMissiles.SetActive(isGuidedMissileSelected);
		AllMissiles.SetActive(isMissileSelected);
		AllCoins.SetActive(isCoinsSelected);
		AllJets.SetActive(isJetsSelected);

		guidedMissilesPanel.SetActive(isGuidedMissileSelected);
		missilesPanel.SetActive(isMissileSelected);
		coinsPanel.SetActive(isCoinsSelected);
		jetsPanel.SetActive(isJetsSelected);

		// An owned jet shows the marker when it is the equipped one, else Select.
		if(PlayerPrefs.GetString("Jet"+currentJet+"Purchased")!="True")
		{
			EquippedJets.SetActive(false);
			BuyButtonNormalGO.SetActive(true);
		}
		else{
			BuyButtonNormalGO.SetActive(false);
			CheckBuyPurchaseSelectBtn();
		}

		PurchasedTexture.SetActive(false);

		AdjustPriceTag();
		ClickSound();
	}
	/// <summary>
	/// Guided missile tab at angle 20; the jet-only Select button and equipped marker are hidden
	/// and Buy shown, as packs have no ownership state.
	/// </summary>
	public void GuidedMissilesSelected()
	{
		Z_angleValue = 20;
		isJetsSelected = false;
		isGuidedMissileSelected = true;
		isMissileSelected = false;
		isCoinsSelected = false;
		
		AllMissiles.SetActive(isMissileSelected);
		AllCoins.SetActive(isCoinsSelected);
		AllJets.SetActive(isJetsSelected);
		AllGuidedMissiles.SetActive(isGuidedMissileSelected);

		jetsPanel.SetActive(isJetsSelected);
		missilesPanel.SetActive(isMissileSelected);
		coinsPanel.SetActive(isCoinsSelected);
		guidedMissilesPanel.SetActive(isGuidedMissileSelected);

		SelectBtn.SetActive(false);
		EquippedJets.SetActive(false);
		BuyButtonNormalGO.SetActive(true);
		PurchasedTexture.SetActive(false);
		AdjustPriceTag();
		ClickSound();
	}
	public void MissilesSelected()
	{
		Z_angleValue = 0;
		isJetsSelected = false;
		isGuidedMissileSelected = false;
		isMissileSelected = true;
		isCoinsSelected = false;
		
		AllCoins.SetActive(isCoinsSelected);
		AllJets.SetActive(isJetsSelected);
		AllGuidedMissiles.SetActive(isGuidedMissileSelected);
		AllMissiles.SetActive(isMissileSelected);
		
		jetsPanel.SetActive(isJetsSelected);
		guidedMissilesPanel.SetActive(isGuidedMissileSelected);
		coinsPanel.SetActive(isCoinsSelected);
		missilesPanel.SetActive(isMissileSelected);

		BuyButtonNormalGO.SetActive(true);
		SelectBtn.SetActive(false);
		EquippedJets.SetActive(false);
		PurchasedTexture.SetActive(false);

		AdjustPriceTag();
		ClickSound();
	}
	/// <summary>
	/// Coin tab at angle -20 hides every buy control and skips AdjustPriceTag, which has no coin
	/// branch, so the tag keeps the last price shown.
	/// </summary>
	public void CoinsSelected()
	{
		Z_angleValue = -20;
		isJetsSelected = false;
		isGuidedMissileSelected = false;
		isMissileSelected = false;
		isCoinsSelected = true;

		AllJets.SetActive(isJetsSelected);
		AllGuidedMissiles.SetActive(isGuidedMissileSelected);
		AllMissiles.SetActive(isMissileSelected);
		AllCoins.SetActive(isCoinsSelected);
		
		
		jetsPanel.SetActive(isJetsSelected);
		guidedMissilesPanel.SetActive(isGuidedMissileSelected);
		missilesPanel.SetActive(isMissileSelected);
		coinsPanel.SetActive(isCoinsSelected);

		BuyButtonNormalGO.SetActive(false);
		SelectBtn.SetActive(false);
		EquippedJets.SetActive(false);
		PurchasedTexture.SetActive(false);

		ClickSound();
	}

	/// <summary>
	/// Steps the active category's index up, stopping at the last item, then shows only that item.
	/// With 5 jets, currentJet 3 passes the check against 3 and becomes 4; at 4 it stays 4.
	/// </summary>
	public void UpwardSelectionBtn()
	{
		if(isJetsSelected)
		{
			print(currentJet);
			if(currentJet <= AllJetsGO.Length-2)
			{
				currentJet++;
			}
			for(int i=0;i<AllJetsGO.Length;i++)
			{
				AllJetsGO[i].SetActive(false);
			}
			AllJetsGO[currentJet].SetActive(true);


		}
		
		else if(isCoinsSelected)
		{
			if(currentCoin <= AllCoinsGO.Length-2)
			{
				currentCoin++;
			}
			for(int i=0;i<AllCoinsGO.Length;i++)
			{
				AllCoinsGO[i].SetActive(false);
			}
			AllCoinsGO[currentCoin].SetActive(true);
		}
		
		else if(isGuidedMissileSelected)
		{
			if(currentGUIMissile <= AllGuidedMissilesGO.Length-2)
			{
				currentGUIMissile++;
			}
			for(int i=0;i<AllGuidedMissilesGO.Length;i++)
			{
				AllGuidedMissilesGO[i].SetActive(false);
			}
			AllGuidedMissilesGO[currentGUIMissile].SetActive(true);
			
		}
		
		else if(isMissileSelected)
		{
			if(currentMissile <= AllMissilesGO.Length-2)
			{
				currentMissile++;
			}
			for(int i=0;i<AllMissilesGO.Length;i++)
			{
				AllMissilesGO[i].SetActive(false);
			}
			AllMissilesGO[currentMissile].SetActive(true);
			
		}
		PurchasedTexture.SetActive(false);

		CheckBuyPurchaseSelectBtn();
		AdjustPriceTag();
		ClickSound();
	}

	/// <summary>
	/// Mirrors UpwardSelectionBtn in the other direction, stopping at index 0.
	/// </summary>
	public void DownwardSelectionBtn()
	{
		if(isJetsSelected)
		{
			if(currentJet > 0)
			{
				currentJet--;
			}
			for(int i=AllJetsGO.Length-1;i>=0;i--)
			{
				AllJetsGO[i].SetActive(false);
			}
			AllJetsGO[currentJet].SetActive(true);
			
			print(currentJet);
		}
		
		else if(isCoinsSelected)
		{
			if(currentCoin > 0)
			{
				currentCoin--;
			}
			for(int i=AllCoinsGO.Length-1;i>=0;i--)
			{
				AllCoinsGO[i].SetActive(false);
			}
			AllCoinsGO[currentCoin].SetActive(true);
			print(currentCoin);
		}

		else if(isGuidedMissileSelected)
		{
			if(currentGUIMissile > 0)
			{
				currentGUIMissile--;
			}
			for(int i=AllGuidedMissilesGO.Length-1;i>=0;i--)
			{
				AllGuidedMissilesGO[i].SetActive(false);
			}
			AllGuidedMissilesGO[currentGUIMissile].SetActive(true);
			
		}

		else if(isMissileSelected)
		{
			if(currentMissile > 0)
			{
				currentMissile--;
			}
			for(int i=AllMissilesGO.Length-1;i>=0;i--)
			{
				AllMissilesGO[i].SetActive(false);
			}
			AllMissilesGO[currentMissile].SetActive(true);
			
		}

		PurchasedTexture.SetActive(false);

		CheckBuyPurchaseSelectBtn();
		AdjustPriceTag();
		ClickSound();
	}

	/// <summary>
	/// Debits the current price only when TotalCash covers it: 500 coins buys a 300 jet leaving
	/// 200, while a 600 jet opens the not-enough-coins popup. On the coin tab only the click plays.
	/// </summary>
	public void BuyWithCoins()
	{
		if(isJetsSelected)
		{
			if(PlayerPrefs.GetInt("TotalCash") >= JetPrices[currentJet])
			{
				PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-JetPrices[currentJet]);
				totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
				BuyDone();
			}
			else
			{
				ShowNotEnoughCoins();
			}
		}
		else if(isGuidedMissileSelected)
		{
			if(PlayerPrefs.GetInt("TotalCash") >= GuidedMissilesPrices[currentGUIMissile])
			{
				PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-GuidedMissilesPrices[currentGUIMissile]);
				totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
				
				BuyDone();
			}
			else
			{
				ShowNotEnoughCoins();
			}
		}
		
		else if(isMissileSelected)
		{
			if(PlayerPrefs.GetInt("TotalCash") >= MissilesPrices[currentMissile])
			{
				PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-MissilesPrices[currentMissile]);
				totalCashText.text = ""+PlayerPrefs.GetInt("TotalCash");
				BuyDone();
			}
			else
			{
				ShowNotEnoughCoins();
			}
		}

		ClickSound();
	}

	/// <summary>
	/// Credits a paid purchase: a jet becomes owned and equipped at once, and a missile pack adds
	/// its reward count to the stored stock.
	/// </summary>
	void BuyDone()
	{
		if(isJetsSelected)
		{
			PlayerPrefs.SetInt("JetSelected",currentJet);
			PlayerPrefs.SetString("Jet"+currentJet+"Purchased","True");
			// Deactivating before activating makes the object run its disable and enable again
			// even if it is still showing from the last buy.
			PurchasedTexture.SetActive(false);
			PurchasedTexture.SetActive(true);
			CheckBuyPurchaseSelectBtn();
		}
		
		else if (isGuidedMissileSelected)
		{
			PlayerPrefs.SetInt("NoOfGuidedMissiles",PlayerPrefs.GetInt("NoOfGuidedMissiles")+ giveGUImissiles[currentGUIMissile]);
			totalGuidedMissilesText.text = ""+PlayerPrefs.GetInt("NoOfGuidedMissiles");
			PurchasedTexture.SetActive(false);
			PurchasedTexture.SetActive(true);
			GUIMissilesStar.SetActive(false);
			GUIMissilesStar.SetActive(true);
		}
		else if (isMissileSelected)
		{
			PlayerPrefs.SetInt("NoOfMissiles",PlayerPrefs.GetInt("NoOfMissiles")+ giveMissiles[currentMissile]);
			totalMissilesText.text = ""+PlayerPrefs.GetInt("NoOfMissiles");
			PurchasedTexture.SetActive(false);
			PurchasedTexture.SetActive(true);
			MissilesStart.SetActive(false);
			MissilesStart.SetActive(true);
		}
		
	}

	/// <summary>
	/// Equips the current jet without an ownership check; the Select button that leads here is only
	/// shown for jets stored as owned.
	/// </summary>
	public void SelectionDone()
	{
		if(isJetsSelected)
		{
			PlayerPrefs.SetInt("JetSelected",currentJet);
			CheckBuyPurchaseSelectBtn();
			
		}
		
	}

	/// <summary>
	/// Shows one jet control: the equipped marker when the current jet equals JetSelected, else
	/// Select when stored as owned, else Buy. Testing the equipped case first keeps it from showing
	/// Select.
	/// </summary>
	void CheckBuyPurchaseSelectBtn()
	{
	
		if(isJetsSelected)
		{
			if(PlayerPrefs.GetInt("JetSelected")==currentJet)
			{
				BuyBtn.SetActive(false);
				SelectBtn.SetActive(false);
				EquippedJets.SetActive(true);
			}
			
			else if(PlayerPrefs.GetString("Jet"+currentJet+"Purchased")=="True")
			{
				BuyBtn.SetActive(false);
				EquippedJets.SetActive(false);
				SelectBtn.SetActive(true);

			}
			
			else
			{
				EquippedJets.SetActive(false);
				SelectBtn.SetActive(false);
				BuyBtn.SetActive(true);

			}

		}

		

		
	}
	
	/// <summary>
	/// The coin tab has no branch here, so the tag is left as it was.
	/// </summary>
	void AdjustPriceTag()
	{
		if(isJetsSelected)
		{
			PriceTag.text = ""+JetPrices[currentJet];
		}
		else if(isGuidedMissileSelected)
		{
			PriceTag.text = ""+GuidedMissilesPrices[currentGUIMissile];
		}
		else if(isMissileSelected)
		{
			PriceTag.text = ""+MissilesPrices[currentMissile];
		}
	}
	
	/// <summary>
	/// Starts the background load, hides the button so it cannot start another, and shows the
	/// loading image.
	/// </summary>
	public void NextBtn()
	{
		LoadTheLevel();
		nextBtnGO.SetActive(false);
		loadingTex.SetActive(true);
		ClickSound();
	}

	public void cancelClicked()
	{
		notEnoughCOins.SetActive(false);
		fakeEnoughCoinsBlocker.SetActive(false);
		ClickSound();
	}
	public void GetCoinsClicked()
	{
		CoinsSelected();
		notEnoughCOins.SetActive(false);
		fakeEnoughCoinsBlocker.SetActive(false);
		ClickSound();
	}

	public void ShowNotEnoughCoins()
	{
		notEnoughCOins.SetActive(true);
		fakeEnoughCoinsBlocker.SetActive(true);
	}

	void LoadTheLevel()
	{
		asyncvar=Application.LoadLevelAsync(NextScene);
		StartCoroutine(Load());
	}

	 IEnumerator Load()
	{
		yield return asyncvar;
	}

	/// <summary>
	/// Plays only when SoundOn is stored as exactly "True", so a missing key counts as off; the
	/// clip plays with a volume scale of 2.
	/// </summary>
	void ClickSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClickSound,2);
		}
	}
	
}
