using UnityEngine;

public class GObuttons_jet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp(){
		if (gameObject.name == "CancelBtn") { 
			GameObject.Find ("StoreController").GetComponent<JetStoreController> ().cancelClicked ();
		}
		else if (gameObject.name == "GetCoinsBtn") {
			GameObject.Find ("StoreController").GetComponent<JetStoreController> ().GetCoinsClicked ();
		}
	}
}
