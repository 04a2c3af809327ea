using UnityEngine;

public class GunActivator : MonoBehaviour {
	public GameObject[] allGuns;
	// Use this for initialization
	void Awake () {
		allGuns[PlayerPrefs.GetInt("GunEquipped")].SetActive(true);
		print ("Gun Active krwa di hai");
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
