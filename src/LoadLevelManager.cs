using UnityEngine;
using System.Collections;

public class LoadLevelManager : MonoBehaviour {

	public GameObject[] Levels;
	AsyncOperation asyncvar;

	static public bool loadedLevelAgain;
	void Awake () {

		// LevelLoadNow counts from 1. The checks run in order, so a later match overwrites
		// AllLevelsClear: with 5 levels, 6 sets 1 and then 3.
		if(PlayerPrefs.GetInt("LevelLoadNow")==6){
			PlayerPrefs.SetInt("AllLevelsClear",1);
		}
		if(PlayerPrefs.GetInt("LevelLoadNow")==8){
			PlayerPrefs.SetInt("AllLevelsClear",2);
		}

		if(PlayerPrefs.GetInt("LevelLoadNow")==Levels.Length+1){
			PlayerPrefs.SetInt("AllLevelsClear",3);
		}

		// LevelLoadNow 3 activates Levels[2]. Past the last level the last one stays, and a missing
		// key (0) gives the first.
		Levels[Mathf.Clamp(PlayerPrefs.GetInt("LevelLoadNow"),1,Levels.Length)-1].SetActive(true);

	}

	
	void Start () {

		// This is a static flag, so NextLevelClick starts at most one load per scene start.
		loadedLevelAgain=true;
	

	}

	void Update () {


	
	}

	public void NextLevelClick(){

		if (loadedLevelAgain) {
			if(asyncvar==null){
				LoadLevel("MiddleEastScene");
			}
			loadedLevelAgain=false;
		}


	}

	//--Load Level Function--//
	public void LoadLevel(string name){
		asyncvar = Application.LoadLevelAsync(name);
		StartCoroutine(Load());	
	}
	//--Co-routine for loading the level--//
	IEnumerator Load(){
		yield return asyncvar; //wait until the level has been loaded
	
	}



}
