// Stand-in for the Unity Ads SDK, not the SDK: no ad network is reached. Each call prints what the
// game asked for, and an ad is ready once the SDK is initialised.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId) {
			initialized = true;
			Console.WriteLine ("Unity Ads initialised");
		}

		public static bool IsReady () {
			return initialized;
		}

		public static void Show () {
			Console.WriteLine ("Unity ad shown");
		}
	}
}
