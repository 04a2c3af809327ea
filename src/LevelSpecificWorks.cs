/*
 * Sets up one level's scene on wake. It switches on its listed objects and places the sniper at
 * the player spot. It puts the aerial camera at its start pose, aiming at the aerial view point,
 * and fills in the mission text and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSpecificWorks : MonoBehaviour {
	public GameObject[] ActivateThem;

	public GameObject Sniper;
	public GameObject AirCamera;
	public GameObject playerpos;
	public GameObject CameraInitialPosTop;
	public GameObject PlayerPosAerialView;

	public string MissionText;
	public Sprite MissionImage;
	public Text MissionTextGO;
	public Image MissionImageGO;
	public string MissionTextChinese;
	void Awake () {
	
		for(int i=0;i<ActivateThem.Length;i++){
			ActivateThem[i].SetActive(true);
		}
		Sniper.transform.position=playerpos.transform.position;
		Sniper.transform.eulerAngles=playerpos.transform.eulerAngles;
		AirCamera.transform.position=CameraInitialPosTop.transform.position;
		AirCamera.transform.eulerAngles=CameraInitialPosTop.transform.eulerAngles;
		AirCamera.GetComponent<ActionCameraNew>().target=PlayerPosAerialView.transform;

		// The text goes to the typer component, not straight to the Text. A language other than
		// English or Chinese leaves its message unchanged.
		if(MissionTextGO && PlayerPrefs.GetString("m_Language","English").ToString()=="English"){
			MissionTextGO.GetComponent<TyperEffectLevel3>().message1=MissionText;
		}
		else if(MissionTextGO && PlayerPrefs.GetString("m_Language","English").ToString()=="Chinese"){
			MissionTextGO.GetComponent<TyperEffectLevel3>().message1=MissionTextChinese;
		}
		if(MissionImageGO){
			MissionImageGO.sprite=MissionImage;
		}
		
	}
	
	void Start () {
		
	}

	void Update () {
		
	}
}
