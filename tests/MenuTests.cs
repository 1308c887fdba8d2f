using UnityEngine;
using Xunit;

public class MenuTests : Play {

	static readonly (char n, string picture, int price)[] locations = {
		('2', "SunnadCity", 500), ('3', "ShapatanCity", 3000), ('4', "ShapatanCityNight", 6000), ('7', "BeachDay", 15000), ('8', "BeachNight", 20000)
	};

	[Fact]
	public void MenuOpensWithSavedCoinsLocationsAndLevelIcons () {
		PlayerPrefs.SetInt ("Money", 750);
		foreach (var (n, picture, price) in locations) {
			// A digit char's code has the digit's parity, so locations 3 and 7 start unlocked and
			// 2, 4 and 8 locked; a level is unlocked when n + m is odd, for example location 2
			// with level 3.
			PlayerPrefs.SetInt ("Scene" + n + "Unlocked", n % 2);
			for (int m = 2; m <= 5; m++) {
				PlayerPrefs.SetInt ("scene" + n + "level" + m, (n + m) % 2);
			}
		}
		Open ("MainMenu");
		Assert.Equal (" 750", Text ("hud/coins"));
		Assert.Equal (1, Printed ("StartApp initialised"));
		foreach (var (n, picture, price) in locations) {
			Assert.Equal (n % 2 == 1 ? picture : picture + "locked", Sprite ("selectscene/scene" + n + "picture"));
			Assert.Equal (n % 2 == 1 ? "PLAY" : "UNLOCK", Text ("selectscene/button" + n));
			for (int m = 2; m <= 5; m++) {
				Assert.Equal ("IceCreamLevel" + m + ((n + m) % 2 == 1 ? "" : "locked"), Sprite ("selectlevelscene" + n + "/level" + m));
				PlayerPrefs.SetInt ("scene" + n + "level" + m, 1);
			}
		}
		// Every level key was set while the menu was open, so this checks that the icons refresh
		// within 0.1 s without a reload.
		Run ("wait 0.1");
		foreach (var (n, picture, price) in locations) {
			for (int m = 2; m <= 5; m++) {
				Assert.Equal ("IceCreamLevel" + m, Sprite ("selectlevelscene" + n + "/level" + m));
			}
		}
	}

	[Fact]
	public void MenuNavigationShowsOnePanelAtATimeAndOneAdPerLoad () {
		Open ("MainMenu");
		Run ("click playgame");
		Assert.True (Shown ("selectscene"));
		Assert.False (Shown ("mainmenu"));
		// Each back button returns one step, and all this navigation shows a single StartApp
		// interstitial.
		Run ("click selectscene3", "click backtoselectscenebutton");
		Assert.True (Shown ("selectscene"));
		Assert.False (Shown ("selectlevelscene3"));
		Run ("click backtomainmenubutton", "click playgame", "click backtomainmenubutton");
		Assert.True (Shown ("mainmenu"));
		Assert.False (Shown ("selectscene"));
		Assert.Equal (1, Printed ("StartApp interstitial shown"));
		Run ("click quitfunction");
		Assert.True (Shown ("quitgame"));
		Assert.False (Shown ("mainmenu"));
		Run ("click quitnobuttonfunction");
		Assert.False (Shown ("quitgame"));
		Assert.True (Shown ("mainmenu"));
		Run ("click moregames");
		Assert.Equal (1, Printed ("Opening https://play.google.com/store/apps/developer?id=EvraRia"));
		Run ("click quitfunction", "click quityesbuttonfunction");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BuyingALocationTakesItsPriceOrShowsTheNoticeForASecond () {
		// A level's menu button leaves time stopped; the menu must still count the notice down.
		Open ("Level 1");
		Run ("click pausebuttonpressed", "click mainmenubuttonpressed", "click playgame");
		foreach (var (n, picture, price) in locations) {
			// One coin short leaves Money and the lock unchanged and shows the notice in place of
			// the button for one second; the exact price leaves 0 and unlocks, and a click on PLAY
			// then opens the location's level panel.
			PlayerPrefs.SetInt ("Money", price - 1);
			Run ("click unlockscene" + n + "button");
			Assert.Equal (price - 1, PlayerPrefs.GetInt ("Money"));
			Assert.Equal (0, PlayerPrefs.GetInt ("Scene" + n + "Unlocked"));
			Assert.True (Find<UILabel> ("selectscene/earnmore").enabled);
			Assert.False (Active ("selectscene/button" + n));
			Run ("wait 1");
			Assert.False (Find<UILabel> ("selectscene/earnmore").enabled);
			Assert.True (Active ("selectscene/button" + n));

			PlayerPrefs.SetInt ("Money", price);
			Run ("click unlockscene" + n + "button");
			Assert.Equal (0, PlayerPrefs.GetInt ("Money"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Scene" + n + "Unlocked"));
			Assert.Equal (picture, Sprite ("selectscene/scene" + n + "picture"));
			Assert.Equal ("PLAY", Text ("selectscene/button" + n));
			Run ("click unlockscene" + n + "button");
			Assert.True (Shown ("selectlevelscene" + n));
			Run ("click backtoselectscenebutton");
		}
	}

	[Fact]
	public void FifteenCheatPressesOpenALocation () {
		Open ("MainMenu");
		Run ("click playgame");
		foreach (var (n, picture, price) in locations) {
			// Money is 0 after the constructor's DeleteAll, so only the fifteenth cheat press can
			// make the button read PLAY.
			for (int press = 1; press < 15; press++) {
				Run ("click cheatscene" + n);
			}
			Assert.Equal ("UNLOCK", Text ("selectscene/button" + n));
			Run ("click cheatscene" + n, "click unlockscene" + n + "button");
			Assert.Equal ("PLAY", Text ("selectscene/button" + n));
			Assert.True (Shown ("selectlevelscene" + n));
			Run ("click backtoselectscenebutton");
		}
	}

	[Fact]
	public void EachLevelButtonLoadsItsOwnLevelOnceUnlocked () {
		Open ("MainMenu");
		Run ("click selectscene1");
		Assert.Equal ("Level 1", Application.loadedLevelName);
		foreach (var (n, picture, price) in locations) {
			Open ("MainMenu");
			Run ("click selectscene" + n);
			Assert.True (Shown ("selectlevelscene" + n));
			// A locked level button stays in the menu until its key is set; once unlocked, level m
			// loads the location's m-th letter, so selectscene3level2 loads "Level 3B".
			for (int m = 1; m <= 5; m++) {
				if (m > 1) {
					Run ("click selectscene" + n + "level" + m);
					Assert.Equal ("MainMenu", Application.loadedLevelName);
					PlayerPrefs.SetInt ("scene" + n + "level" + m, 1);
				}
				Run ("click selectscene" + n + "level" + m);
				Assert.Equal ("Level " + n + "ABCDE" [m - 1], Application.loadedLevelName);
				Open ("MainMenu");
			}
		}
	}

	[Fact]
	public void BackKeyClosesAnOpenAdElseQuits () {
		Open ("MainMenu");
		// Navigation shows a StartApp ad; the first escape closes it, and the second, with no ad
		// open, quits.
		Run ("click playgame", "click backtomainmenubutton", "key escape");
		Assert.False (Engine.quit);
		Assert.Equal (1, Printed ("StartApp ad closed"));
		Run ("key escape");
		Assert.True (Engine.quit);
	}
}
