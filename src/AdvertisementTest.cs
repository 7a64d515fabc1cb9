using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Requests a Unity Ads video from Awake and once more from OnGUI, when an ad is ready.
/// </summary>
public class AdvertisementTest : MonoBehaviour
{
		private bool adShown;

		void Awake ()
		{
				// Initialize the Ads service:
				if (Advertisement.isSupported) {
						Advertisement.allowPrecache = true;
						// The second argument false means Initialize runs outside test mode.
						Advertisement.Initialize ("YOUR_GAME_ID", false);
				} else {
						Debug.Log ("Platform not supported");
				}

				var options = new ShowOptions { pause = true, resultCallback = result => {
						Debug.Log (result.ToString());
				}};
				
				// A null placement id asks the Ads service for its default placement.
				Advertisement.Show(null, options);
		}

		/// <summary>
		/// Logs each frame whether an ad is ready.
		/// </summary>
		private void Update ()
		{
				Debug.Log ("is ready" + Advertisement.isReady (null));
		}

		/// <summary>
		/// OnGUI can run several times per frame, so Show is called only on the first run with an
		/// ad ready.
		/// </summary>
		void OnGUI ()
		{
				if (adShown || !Advertisement.isReady (null)) {
						return;
				}
				adShown = true;
				var options = new ShowOptions { pause = true, resultCallback = result => {
							Debug.Log (result.ToString());
				}};
				
				Advertisement.Show(null, options);
		}
}
