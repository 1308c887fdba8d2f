using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {

	/// <summary>
	/// Every stopping panel must also hide the controls and minimap, pause music and engine sound
	/// and stop time.
	/// </summary>
	static void AssertStopped (string panel) {
		Assert.True (Shown (panel));
		Assert.False (Shown ("controls"));
		Assert.False (Active ("hud/minimap"));
		Assert.False (Find<AudioSource> ("music").isPlaying);
		Assert.False (Find<AudioSource> ("engine").isPlaying);
		Assert.Equal (0, Time.timeScale);
	}

	static Vector3 Position (string name) {
		return Program.Find (name).transform.position;
	}

	[Fact]
	public void EachLevelStartsWithItsTimeDeliveriesAndCustomers () {
		PlayerPrefs.SetInt ("firsttime", 1);
		foreach (string level in Scenes.levels.Skip (2)) {
			// The last character of the name picks the size: "Level 1" gives 0, so 60 s and 3
			// deliveries; "Level 2D" gives 4, so 200 s, 12 deliveries and a second customer.
			int size = "1ABCDE".IndexOf (level [^1]);
			Open (level);
			Assert.Equal (" " + (size == 0 ? 60 : 50 * size), Text ("hud/time"));
			Assert.Equal (" " + 3 * Math.Max (size, 1), Text ("hud/deliveries"));
			Assert.Equal (Position ("spawn0"), Position ("customer"));
			if (size >= 4) {
				Assert.Equal (Position ("spawn2 0"), Position ("customer2"));
			}
			Assert.Equal (new [] { true, false, false, false, false, false, false }, Enumerable.Range (0, 7).Select (i => Active ("camera" + i)));
			Assert.Equal ("ICeCreamGearShift", Sprite ("controls/gear"));
		}
		Assert.Equal (26, Printed ("Heyzap interstitial fetched"));
		Assert.Equal (26, Printed ("Unity Ads initialised"));

		PlayerPrefs.DeleteAll ();
		Open ("Level 1");
		Run ("wait 2");
		Assert.True (Shown ("help"));
		Assert.Equal (" 60", Text ("hud/time"));
		// Time held at 60 while help was open, then counts 2 s down to 58 once it is closed.
		Run ("click helpremovebutton", "wait 2");
		Assert.False (Shown ("help"));
		Assert.Equal (" 58", Text ("hud/time"));
		Open ("Level 1");
		Assert.False (Shown ("help"));
	}

	[Fact]
	public void HudFollowsCoinsDeliveriesAndTimeAndSavesMoney () {
		PlayerPrefs.SetInt ("Money", 100);
		Open ("Level 2A");
		Run ("wait 1");
		Assert.Equal (" 100", Text ("hud/coins"));
		Assert.Equal (" 3", Text ("hud/deliveries"));
		Assert.Equal (" 49", Text ("hud/time"));
		// A delivery pays 30 and saves Money at once: 100 becomes 130.
		Run ("deliver left");
		Assert.Equal (" 130", Text ("hud/coins"));
		Assert.Equal (" 2", Text ("hud/deliveries"));
		Assert.Equal (130, PlayerPrefs.GetInt ("Money"));
	}

	[Fact]
	public void DeliveryFreezesTheTruckForFiveSecondsThenMovesTheCustomers () {
		Open ("Level 2D");
		foreach (string side in new [] { "right", "left" }) {
			Vector3 before = Position ("customer");
			string camera = side == "right" ? "camera5" : "camera6";
			// The deliver frame plus 4.8 s is about 4.83 s, still inside the five-second freeze;
			// the 0.3 s wait then passes it.
			Run ("deliver " + side, "wait 4.8");
			Assert.Equal (RigidbodyConstraints.FreezeAll, Find<Rigidbody> ("truck").constraints);
			Assert.True (Active (camera));
			Assert.True (Find<Animation> ("customer " + side + "door").isPlaying);
			Assert.Equal (before, Position ("customer"));
			Run ("wait 0.3");
			Assert.Equal (RigidbodyConstraints.None, Find<Rigidbody> ("truck").constraints);
			Assert.False (Active (camera));
			Assert.Equal ("IceCreamGoldCoin", Sprite ("coinpopup/coin"));
			Vector3 after = Position ("customer");
			Assert.NotEqual (before, after);
			Assert.Equal (new Vector3 (after.x, 0, 100), Position ("customer2"));
		}
		// 200 s, less the 10.4 s played, plus 5 s a delivery.
		Assert.Equal (" 200", Text ("hud/time"));
		// The time reads 199.6 rounded; two deliveries at 30 give 60 coins and leave 12 - 2 = 10.
		Assert.Equal (" 60", Text ("hud/coins"));
		Assert.Equal (" 10", Text ("hud/deliveries"));
	}

	[Fact]
	public void CoinPickupAddsTwentyAndIsGoneAfterATenthOfASecond () {
		Open ("Level 2A");
		Run ("pickup coins");
		Assert.Equal (" 20", Text ("hud/coins"));
		Assert.Equal ("IceCreamGoldCoin2", Sprite ("coinpopup/coin"));
		Assert.True (Find<AudioSource> ("coins").isPlaying);
		Assert.Equal (40, Program.Find ("coins").transform.localEulerAngles.y);
		// Three frames let the delayed Destroy remove the coin, so Program.Touch prints its notice
		// and the coins stay at 20.
		Run ("wait 0.1", "pickup coins");
		Assert.Null (Program.Find ("coins"));
		Assert.Equal (1, Printed ("No coins here."));
		Assert.Equal (" 20", Text ("hud/coins"));
	}

	[Fact]
	public void TimePickupAddsTenSecondsAndIsGoneAfterHalfASecond () {
		Open ("Level 2A");
		Run ("pickup time");
		Assert.Equal (" 60", Text ("hud/time"));
		Assert.True (Find<AudioSource> ("time").isPlaying);
		Run ("wait 0.4");
		Assert.Equal (160, Program.Find ("time").transform.localEulerAngles.z);
		Run ("wait 0.1");
		Assert.Null (Program.Find ("time"));
	}

	[Fact]
	public void FinishedPopupsAreHiddenAndResetSoTheyPlayAgain () {
		Open ("Level 2A");
		Run ("pickup coins", "pickup time");
		foreach (string popup in new [] { "coinpopup/coin", "timepopup/time" }) {
			Assert.False (Shown (popup.Split ('/') [0]));
			Assert.Equal (1, Find<UISprite> (popup).alpha);
			Assert.Equal (new Vector3 (0, 0, 0), Position (popup));
		}
		Assert.False (Find<TweenAlpha> ("coinpopup/coin").enabled);
		Assert.False (Find<TweenPosition> ("coinpopup/coin").enabled);
		Run ("deliver right", "wait 5");
		Assert.Equal ("IceCreamGoldCoin", Sprite ("coinpopup/coin"));
		Assert.False (Shown ("coinpopup"));
	}

	[Fact]
	public void RoadBlockerShowsTheWarningForTwoSeconds () {
		Open ("Level 3A");
		Assert.False (Find<UILabel> ("hud/warning").enabled);
		// The hit frame plus 1.8 s is under two seconds; 0.2 s more passes them.
		Run ("hit blocker", "wait 1.8");
		Assert.True (Find<UILabel> ("hud/warning").enabled);
		Run ("wait 0.2");
		Assert.False (Find<UILabel> ("hud/warning").enabled);
	}

	[Fact]
	public void WallTimeOutOrTwoSecondsTippedEndTheGameWithOneAd () {
		int games = 0;
		foreach (string cause in new [] { "hit wall", "wait 50", "tip" }) {
			Open ("Level 2A");
			// Level 2A's 50 s run out within wait 50; at 1.8 s only a tip, not yet two seconds
			// long, leaves the controls fully shown.
			Run (cause, "wait 1.8");
			Assert.Equal (cause == "tip", Find<UIPanel> ("controls").alpha == 1);
			// Escape must not open the quit prompt over game over, and each game adds exactly one
			// interstitial.
			Run ("wait 0.5", "key escape");
			AssertStopped ("gameover");
			Assert.False (Shown ("quit"));
			Assert.Equal (++games, Printed ("Heyzap interstitial shown"));
		}
	}

	[Fact]
	public void ShortTipsAddUpToGameOver () {
		Open ("Level 2A");
		// About 1.43 s tipped, then upright, then about 0.43 s more: the total passes two seconds
		// only in the last 0.2 s wait, so righting the truck does not restart the count.
		Run ("tip", "wait 1.4");
		Program.Find ("truck").transform.localEulerAngles = new Vector3 (0, 0, 0);
		Run ("wait 3", "tip", "wait 0.4");
		Assert.False (Shown ("gameover"));
		Run ("wait 0.2");
		Assert.True (Shown ("gameover"));
	}

	[Fact]
	public void CompletedLevelAddsTheRoundedBonusOnceAndUnlocksTheNext () {
		Open ("Level 2A");
		Run ("deliver right", "wait 5.1", "deliver left", "wait 5.1", "deliver right", "wait 4.9");
		Assert.False (Shown ("complete"));
		Run ("wait 0.2", "key escape");
		AssertStopped ("complete");
		Assert.False (Shown ("quit"));
		int bonus = int.Parse (Text ("complete/bonus"));
		// The bonus is three coins per second left, rounded, on top of the 90 from three
		// deliveries.
		Assert.Equal (3 * (int)Math.Round (General.timer), bonus);
		Assert.Equal (" " + (90 + bonus), Text ("hud/coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("scene2level2"));
		Assert.Equal (1, Printed ("Unity ad shown"));

		// 42.6 rounds to 43, so the label shows 129, yet coins and the ad count stay: the bonus is
		// paid and the ad shown once.
		General.timer = 42.6f;
		Run ("wait 0.1");
		Assert.Equal ("129", Text ("complete/bonus"));
		Assert.Equal (" " + (90 + bonus), Text ("hud/coins"));
		Assert.Equal (1, Printed ("Unity ad shown"));

		// The last delivery with under five seconds left still completes the level.
		Open ("Level 2A");
		// 50 s plus 5 s for each of the first two deliveries, less about 57.4 s played, leaves
		// about 2.6 s for the third; Money saved in the first run carries over.
		Run ("deliver right", "wait 5.1", "deliver left", "wait 5.1", "wait 47", "deliver right", "wait 5.1");
		AssertStopped ("complete");
		Assert.False (Shown ("gameover"));
		Assert.Equal (" " + (2 * 90 + bonus + int.Parse (Text ("complete/bonus"))), Text ("hud/coins"));
		Assert.Equal (2, Printed ("Unity ad shown"));
	}

	[Fact]
	public void PauseAndQuitPromptStopAndResumeTheGame () {
		Open ("Level 2B");
		Run ("click pausebuttonpressed", "key escape");
		AssertStopped ("pause");
		Assert.False (Shown ("quit"));
		Assert.Equal (1, Printed ("Unity ad shown"));
		Run ("click resumebutton");
		Assert.False (Shown ("pause"));
		Assert.True (Shown ("controls"));
		Assert.True (Find<AudioSource> ("music").isPlaying);
		Assert.Equal (1, Time.timeScale);
		Run ("key escape");
		Assert.True (Shown ("quit"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Printed ("Heyzap interstitial shown"));
		Run ("click quitgameno");
		Assert.False (Shown ("quit"));
		Assert.Equal (1, Time.timeScale);
		Run ("key escape", "click quitgameyes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void CameraButtonCyclesFiveCamerasAndGearButtonToggles () {
		Open ("Level 2A");
		// Press 5 turns camera0 back on and press 6 turns on camera1.
		for (int press = 1; press <= 6; press++) {
			Run ("click camerachange");
			Assert.Equal (Enumerable.Range (0, 5).Select (i => i == press % 5), Enumerable.Range (0, 5).Select (i => Active ("camera" + i)));
		}
		Run ("click gearchangeimage");
		Assert.Equal ("ICeCreamGearShift1", Sprite ("controls/gear"));
		Run ("click gearchangeimage");
		Assert.Equal ("ICeCreamGearShift", Sprite ("controls/gear"));
	}

	[Fact]
	public void LevelButtonsLoadTheMenuTheSameLevelOrTheirBuildIndex () {
		Open ("Level 3B");
		Run ("hit wall", "click restartlevelbuttonpressed");
		Assert.Equal ("Level 3B", Application.loadedLevelName);
		Assert.False (Shown ("gameover"));
		Assert.Equal (" 100", Text ("hud/time"));
		Run ("click mainmenubuttonpressed");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// m picks the letter, so level3scene7 loads "Level 7B".
		foreach (char n in "23478") {
			for (int m = 2; m <= 5; m++) {
				Open ("Level 1");
				Run ("click level" + m + "scene" + n);
				Assert.Equal ("Level " + n + "ABCD" [m - 2], Application.loadedLevelName);
			}
		}
	}

	[Fact]
	public void CustomerNeverReappearsWhereItWasJustServed () {
		Open ("Level 1");
		// Clearing deliverypointinscene makes the game place the customer again; wait 0.04 rounds
		// to one frame.
		for (int respawn = 0; respawn < 60; respawn++) {
			Vector3 before = Position ("customer");
			General.deliverypointinscene = false;
			Run ("wait 0.04");
			Assert.NotEqual (before, Position ("customer"));
		}
	}
}
