/*
 * At start, gives this object's renderer the English or Chinese texture by the stored m_Language
 * preference, defaulting to English. Any other value keeps the existing texture.
 */
using UnityEngine;

public class MaterialLocalization : MonoBehaviour {
	public Texture EnglishTexture;
	public Texture ChineseTexture;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "English") {
			GetComponent<Renderer>().material.mainTexture=EnglishTexture;
		} else if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "Chinese") {
			GetComponent<Renderer>().material.mainTexture=ChineseTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
