/*
 * Keeps the object across scene loads and activates it when the loaded scene's name matches the
 * chosen PerformThis value.
 */
using UnityEngine;

public class ReusableAsset : MonoBehaviour {
	public enum PerformThis{ReusableInLevel1,ReusableInLevel2,ReusableInLevel3,ReusableInLevel4,ReusableInLevel5,ReusableInLevel6,ReusableInLevel7,ReusableInLevel8}

	public PerformThis action;

	void Awake () {
		
		DontDestroyOnLoad (this.gameObject);

		// Only the first two values have a case; the other six skip activation.
		switch(action)
		{
		case PerformThis.ReusableInLevel1:
			if(Application.loadedLevelName == "Level1")
			{
				this.gameObject.SetActive(true);
			}
			break;
			
		case PerformThis.ReusableInLevel2:
			if(Application.loadedLevelName == "MEP_Scene_02_Autumn")
			{
				this.gameObject.SetActive(true);
			}
			break;
		}
	}
	
	void Start () {
	
	}

	void Update()
	{
	}
}
