/*
 * Labels whatever the camera is aimed at. Each frame it casts a ray through the exact centre of
 * the view. If the hit collider's root object is a tagged enemy or a metal threat, it shows that
 * object's name in the enemyTaggedName text and activates the enemyTaggerGO panel. In Chinese
 * mode, fixed translated labels replace the English object names. A ray that hits nothing leaves
 * both the text and the panel as they were on the previous frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyTagging : MonoBehaviour 
{
	
	Camera myCamera;
	Ray ray;
	RaycastHit hit;

	public GameObject enemyTaggerGO;
	public Text enemyTaggedName;

	
	// Use this for initialization
	void Start () 
	{
		// The component must sit on a GameObject that has a Camera, since Update uses it
		// unconditionally.
		myCamera = gameObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Viewport coordinates (0.5, 0.5) are the screen centre, so only the object under the
		// crosshair is tested.
		ray = myCamera.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		if(Physics.Raycast(ray, out hit))
		{

			// Checks the root of the hit object's hierarchy, so hitting any child collider of an
			// enemy still counts.
			if(hit.collider.gameObject.transform.root.gameObject.tag == "EnemyRoot")
			{
				// The language preference defaults to "English" when unset. Any other stored
				// language updates no text, but the panel is still shown with the old label.
				if(PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
				{
					enemyTaggedName.text = hit.collider.gameObject.transform.root.gameObject.name;
				}
				
				else if(PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
				{
					// Only these eight root names have Chinese labels. An enemy with any other
					// name keeps whatever text was shown before.
					if(hit.collider.gameObject.transform.root.gameObject.name == "High Priority")
					{
						enemyTaggedName.text = "优先级";
					}
					
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Low Priority")
					{
						enemyTaggedName.text = "低优先级";
					}
					
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Terrorist")
					{
						enemyTaggedName.text = "恐怖分子";
					}
					
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Terrorist Leader")
					{
						enemyTaggedName.text = "恐怖分子头目";
					}
					
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Commander")
					{
						enemyTaggedName.text = "指挥官";
					}

					else if(hit.collider.gameObject.transform.root.gameObject.name == "Agent X")
					{
						enemyTaggedName.text = "代理人X";
					}
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Agent S")
					{
						enemyTaggedName.text = "代理人S";
					}
					else if(hit.collider.gameObject.transform.root.gameObject.name == "Secret Agent")
					{
						enemyTaggedName.text = "密探";
					}
				}
				enemyTaggerGO.SetActive(true);
			}

			else if(hit.collider.gameObject.transform.root.gameObject.tag == "Metal" && hit.collider.transform.root.gameObject.name == "Threat" || hit.collider.gameObject.tag == "Metal" && hit.collider.transform.root.gameObject.name == "Oil Tanker")
			{
				// The condition has two cases, because && binds tighter than ||. Either the root
				// is tagged Metal and named Threat, or the hit object itself is tagged Metal and
				// its root is named Oil Tanker. Both cases get the same Chinese label.
				if(PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
				{
					enemyTaggedName.text = hit.collider.gameObject.transform.root.gameObject.name;
				}
				
				else if(PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
				{
					enemyTaggedName.text = "威胁";

				}
				enemyTaggerGO.SetActive(true);
			}
			else
			{
				// Hitting anything else hides the panel.
				enemyTaggerGO.SetActive(false);
			}
			
		
		}
	}
	
	void LateUpdate()
	{
	}
}
