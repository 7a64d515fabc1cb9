/*
 * Stand-in for the Unity Ads service, which is not on these machines: it shows no ad. Show prints
 * the request and answers at once: Failed before Initialize, and Skipped after it, since no ad
 * is watched.
 */
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped
	}

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		private static bool initialized;
		public static bool allowPrecache;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string appId, bool testMode) {
			initialized = true;
		}

		public static bool isReady(string zoneId) {
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options) {
			Console.WriteLine("Advertisement.Show " + (zoneId ?? "default placement"));
			options.resultCallback(initialized ? ShowResult.Skipped : ShowResult.Failed);
		}
	}
}
