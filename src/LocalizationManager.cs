/*
 * Switches one UI Text or Image between English and Chinese content by the stored m_Language
 * preference. On wake it takes the Text or Image component from its own GameObject and applies the
 * language once. In Realtime mode it reapplies it every frame, so a language change shows without
 * reloading.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationManager : MonoBehaviour {
	//the processing time of text whether it will process at start only or will process realtime




	public enum processingTime{
		StartOnly,
		Realtime
	}
	public processingTime processAt;


	public enum localize{
		Text,
		Image
	}

	public localize change;
	 
	[Header("English", order=0)]
	[Space(10, order=1)]
	public string englishText="Slum City Zombies";

	[Space(10, order=2),Header("Chinese", order=3)]
	[Space(10, order=4)]
	public string chineseText="城市平民窟里的僵尸";




	[Space(10, order=1)]
	public Text m_TextField;

	public Image m_Image;




	public Font englishFont;
	public Sprite englishImage;


	public Font chineseFont;
	public Sprite chineseImage;







	void Awake () {


		if(change==localize.Text){
		
			// Overwrites any field set in the inspector with the component on this same
			// GameObject.
			m_TextField=gameObject.GetComponent<Text>();

		}
		else if(change==localize.Image){


			m_Image=gameObject.GetComponent<Image>();

		
		}


		if(change==localize.Text){

			changeTextFieldFont();
		}
		else if(change==localize.Image){
		
		

			changeImageSprite();
			
		}







	


	}
	
	void Start () {
	
	
	
	}


	void Update () {

		// Realtime rereads the preference each frame, while StartOnly relies on the single pass in
		// Awake.
		if(processAt==processingTime.Realtime){

			if(change==localize.Text){
				
				changeTextFieldFont();
			}
			else if(change==localize.Image){
				
				changeImageSprite();
				
			}

		}


	}


	void changeTextFieldFont(){

		// A missing preference counts as English. Any other stored value leaves text and font
		// untouched, and a null text or font keeps the current one.
		if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "English") {
			if (englishText != null) {
				m_TextField.text = englishText;
			}
			if (englishFont != null) {
				m_TextField.font = englishFont;
			}
		} else if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "Chinese") {

			if (chineseText != null) {
				m_TextField.text = chineseText;
			}
			if (chineseFont != null) {
				m_TextField.font = chineseFont;
			}

		}

	}
	

	void changeImageSprite(){
		if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "English") {
			m_Image.sprite=englishImage;
		} else if (PlayerPrefs.GetString ("m_Language", "English").ToString () == "Chinese") {
			m_Image.sprite=chineseImage;
		}
	}
}
