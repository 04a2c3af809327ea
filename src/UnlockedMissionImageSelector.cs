/*
 * Swaps the locked image for the unlocked one on each of levels 1 to 4 whose clear flag is stored
 * in PlayerPrefs.
 */
using UnityEngine;

public class UnlockedMissionImageSelector : MonoBehaviour 
	
{
	
    public GameObject []lockedImageGO;
    public GameObject []unlockedImageGO;
	

    /// <summary>
    /// Both arrays need at least four entries, paired by index. The comparison is case-sensitive,
    /// so only the exact value "true" unlocks a level.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetString("level1Clear") == "true")
        {
            lockedImageGO[0].SetActive(false);
            unlockedImageGO[0].SetActive(true);
        }
        if (PlayerPrefs.GetString("level2Clear") == "true")
        {
            lockedImageGO[1].SetActive(false);
            unlockedImageGO[1].SetActive(true);
        }
        if (PlayerPrefs.GetString("level3Clear") == "true")
        {
            lockedImageGO[2].SetActive(false);
            unlockedImageGO[2].SetActive(true);
        }
        if (PlayerPrefs.GetString("level4Clear") == "true")
        {
            lockedImageGO[3].SetActive(false);
            unlockedImageGO[3].SetActive(true);
        }
    }


	// Use this for initialization
	void Start () 
	
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		
	}
	

}
