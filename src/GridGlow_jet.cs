/*
 * Each time the object is enabled, this flips the fill origin of GridTextureGO's Image between 0
 * and 1; any other origin value is left unchanged.
 */
using UnityEngine;

public class GridGlow_jet : MonoBehaviour
{
		public GameObject GridTextureGO;


		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
		void OnEnable ()

		{
			if (GridTextureGO.GetComponent<UnityEngine.UI.Image> ().fillOrigin == 0) {

				GridTextureGO.GetComponent<UnityEngine.UI.Image> ().fillOrigin = 1;
			} else if (GridTextureGO.GetComponent<UnityEngine.UI.Image> ().fillOrigin == 1) {

				GridTextureGO.GetComponent<UnityEngine.UI.Image> ().fillOrigin = 0;
			}



		}
}
