/*
 * On Awake, sets the GUITexture to the English or Chinese texture from the saved m_Language, which
 * defaults to English; any other value leaves the texture as it is.
 */
using UnityEngine;

public class GuiTextureLocalization : MonoBehaviour {

	public Texture EnglishTexture;
	public Texture ChineseTexture;

	void Awake()
	{
		if(PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
		{
			GetComponent<GUITexture>().texture = EnglishTexture;
		}
		else if(PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
		{
			GetComponent<GUITexture>().texture = ChineseTexture;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
