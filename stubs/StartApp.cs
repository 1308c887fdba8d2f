// Stand-in for the StartApp ads SDK, not the SDK: no ad network is reached. Each call prints what the
// game asked for; an ad is shown once one is loaded, and stays open until the back key closes it.
using System;

namespace StartApp {

	public static class StartAppWrapper {
		static bool loaded;
		static bool open;

		public static void init () {
			Console.WriteLine ("StartApp initialised");
		}

		public static void loadAd () {
			loaded = true;
			Console.WriteLine ("StartApp ad loaded");
		}

		public static void showAd () {
			if (loaded) {
				open = true;
				Console.WriteLine ("StartApp interstitial shown");
			}
		}

		/// <summary>
		/// Closes an open ad and says so; with none open the back key is left to the game.
		/// </summary>
		public static bool onBackPressed (string gameObjectName) {
			if (!open) {
				return false;
			}
			open = false;
			Console.WriteLine ("StartApp ad closed");
			return true;
		}
	}
}
