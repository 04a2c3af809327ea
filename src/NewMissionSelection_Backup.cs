/*
 * Holds mission-slider layout data in static fields, including a mission count of 9 and a current
 * mission of 1. Start caches the RectTransforms of the panel slider and the selector highlighter.
 * It then copies their starting local x positions into static fields that every instance shares.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMissionSelection_Backup : MonoBehaviour {
	
	public GameObject MissionPanelSlider;
	public GameObject SelectorHighlighter;
	
	public RectTransform MissionPanelSliderPOS;
	public RectTransform SelectorHighlighterPOS;
	
	public static int noOfMissions =9;
	public static int currentMission =1;
	
	public static float DistanceToCover4Panel;
	public static float DistanceToCover4Slider;
	public float medDistance = 220;

	// Use this for initialization
	void Start () {
	
		MissionPanelSliderPOS = MissionPanelSlider.GetComponent<RectTransform>();
		SelectorHighlighterPOS = SelectorHighlighter.GetComponent<RectTransform>();
		
		DistanceToCover4Panel =MissionPanelSliderPOS.localPosition.x;
		// A later Start on another instance overwrites these shared values.
		DistanceToCover4Slider =SelectorHighlighterPOS.localPosition.x;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
