using UnityEngine;

public class HezapIncentivizedAD : MonoBehaviour
{
		public string temp;

		// Use this for initialization
		void Start ()
		{
				Heyzap.HZIncentivizedAd.Fetch (); //cache an ad


				Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {

						if (adState.Equals ("incentivized_result_complete")) {

							if (temp == "gm")


								PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 100);
							else if (temp == "bstr")
								PlayerPrefs.SetInt ("boosts", PlayerPrefs.GetInt ("boosts") + 2);


						}
						if (adState.Equals ("incentivized_result_incomplete")) {


						}
				};


				Heyzap.HZIncentivizedAd.SetDisplayListener (listener);



		}


		
		// Update is called once per frame
		void Update ()
		{
		
		}

		//This function gets called by our button's onClick event.
		//'id' is a string variable that refers to your ID for
		//the incentivized ad unit you'd like to show.
		public void ShowMediationIncentivisedVideoAd (string id)
		{
				if (Heyzap.HZIncentivizedAd.IsAvailable ()) {

					Heyzap.HZIncentivizedAd.Show();
					temp=id;
				}
		}

}
