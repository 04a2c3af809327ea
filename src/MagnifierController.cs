/*
 * Opens and closes a magnified view of the level picture. Opening copies the level image's sprite
 * into the magnifier screen and shows it with its backing plane, cross and blur sheet. Closing
 * hides those same four objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnifierController : MonoBehaviour {
	public GameObject MagnifierScreen;
	public GameObject magnifierCrossed;
	public GameObject magnifierBackupPlane;

	public GameObject fakeCross;
	public GameObject blurSheetGO;


	public GameObject LevelImage;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void MagnifierClicked(){
		MagnifierScreen.GetComponent<Image>().sprite=LevelImage.GetComponent<Image>().sprite;
		MagnifierScreen.SetActive(true);
		magnifierBackupPlane.SetActive(true);
		fakeCross.SetActive(true);
		blurSheetGO.SetActive(true);
	}

	public void MagnifierCrossClicked(){

		MagnifierScreen.SetActive(false);
		magnifierBackupPlane.SetActive(false);
		fakeCross.SetActive(false);
		blurSheetGO.SetActive(false);

	}





}
