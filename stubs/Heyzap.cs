// Stand-in for the Heyzap ads SDK, not the SDK: no ad network is reached. Each call prints what the
// game asked for, and an interstitial is available once fetched.
using System;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void start (string publisherId, int options) {
			Console.WriteLine ("Heyzap started");
		}
	}

	public static class HZVideoAd {
		public static void fetch () {
			Console.WriteLine ("Heyzap video fetched");
		}
	}

	public static class HZInterstitialAd {
		static bool fetched;

		public static void fetch () {
			fetched = true;
			Console.WriteLine ("Heyzap interstitial fetched");
		}

		public static bool isAvailable () {
			return fetched;
		}

		public static void show () {
			Console.WriteLine ("Heyzap interstitial shown");
		}
	}
}
