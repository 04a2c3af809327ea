// Stand-in for the Heyzap ads SDK: records what is shown; a fetched rewarded video, once shown, reports it was watched.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap {

	public class HeyzapAds {

		public const int FLAG_NO_OPTIONS = 0;

		// What was shown or hidden, in order, for a host or test to read.
		public static List<string> shown = new List<string>();

		public static void start (string publisherId, int options) {
		}

		public static void showMediationTestSuite () {
			shown.Add("mediation test suite");
		}
	}

	public class HZInterstitialAd {

		public static void show () {
			HeyzapAds.shown.Add("interstitial");
		}
	}

	public class HZBannerAd {

		public static void show (string position) {
			HeyzapAds.shown.Add("banner " + position);
		}

		public static void hide () {
			HeyzapAds.shown.Add("banner hidden");
		}
	}

	public class HZIncentivizedAd {

		public delegate void AdDisplayListener (string adState, string adTag);

		static AdDisplayListener listener;
		static bool fetched;

		public static void Fetch () {
			fetched = true;
		}

		public static bool IsAvailable () {
			return fetched;
		}

		public static void SetDisplayListener (AdDisplayListener displayListener) {
			listener = displayListener;
		}

		// Shows the fetched video, which must then be fetched again; with none fetched nothing happens.
		public static void Show () {
			if (!fetched) {
				return;
			}
			fetched = false;
			HeyzapAds.shown.Add("incentivized");
			// The video ends in the next frame, after the caller's click has returned.
			GameObject video = new GameObject("HZIncentivizedAd");
			Object.DontDestroyOnLoad(video);
			video.AddComponent<VideoEnd>();
		}

		class VideoEnd : MonoBehaviour {

			void Update () {
				if (listener != null) {
					listener("incentivized_result_complete", "default");
				}
				Destroy(gameObject);
			}
		}
	}
}
