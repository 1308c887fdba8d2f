/*
 * Builds the game's scenes in code: a fixed build list of scene names, plus a callback that
 * creates the objects for whichever name is asked for. Register hands both the list and the
 * callback to Engine. The callback builds the menu for the first name and a level for any other.
 * The small helpers each make one new object with one component, so every widget, panel and script
 * is a separate named object. Panels, labels and sprites are created first and then assigned into
 * script fields. Reflection-based wiring covers the menu's many numbered fields.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's build list and its scenes, built in code as the editor's scene files would hold them: the
/// objects, their components and the inspector's wiring. A widget's object is named "panel/widget" after
/// the panel it sits on.
/// </summary>
public static class Scenes {

	public static readonly string[] levels = BuildList ();

	/// <summary>
	/// The list holds three fixed names, then one name per location and level letter, for 3 + 5 × 5
	/// = 28 names. The order is "MainMenu", "Unused", "Level 1", "Level 2A" … "Level 2E", "Level
	/// 3A" … "Level 8E".
	/// </summary>
	static string[] BuildList () {
		List<string> names = new List<string> { "MainMenu", "Unused", "Level 1" };
		foreach (char location in "23478") {
			foreach (char level in "ABCDE") {
				names.Add ("Level " + location + level);
			}
		}
		return names.ToArray ();
	}

	public static void Register () {
		Engine.levels = levels;
		// The callback compares the requested name with the first entry only. Every other name,
		// including "Unused", goes through the level path.
		Engine.build = name => {
			if (name == levels [0]) {
				Menu ();
			} else {
				Level (name);
			}
		};
	}

	static void Menu () {
		MainMenuScript menu = Add<MainMenuScript> ("menu");
		Add<StartAppBackPlugin> ("StartApp");
		Panel ("hud", true);
		menu.coinslabel = Label ("hud/coins", "");
		menu.mainmenu = Panel ("mainmenu", true);
		menu.quitgame = Panel ("quitgame", false);
		menu.selectscene = Panel ("selectscene", false);
		menu.earnmore = Label ("selectscene/earnmore", "Earn more coins to unlock");
		menu.earnmore.enabled = false;
		// The loop builds each location's field names from its digit. For n = '2' and m = 3, field
		// "scene2level3sprite" gets the sprite object "selectlevelscene2/level3", whose sprite
		// name is "IceCreamLevel3locked". The inner loop covers levels 2 to 5 only.
		foreach (char n in "23478") {
			Wire (menu, "selectlevelscene" + n, Panel ("selectlevelscene" + n, false));
			Wire (menu, "scene" + n + "picture", Sprite ("selectscene/scene" + n + "picture", ""));
			UILabel label = Label ("selectscene/button" + n, "");
			Wire (menu, "scene" + n + "label", label);
			// The button field receives the label's GameObject, not the label itself, so that
			// field must be typed to accept a GameObject.
			Wire (menu, "button" + n, label.gameObject);
			for (int m = 2; m <= 5; m++) {
				Wire (menu, "scene" + n + "level" + m + "sprite", Sprite ("selectlevelscene" + n + "/level" + m, "IceCreamLevel" + m + "locked"));
			}
		}
	}

	static void Level (string name) {
		General game = Add<General> ("game");
		// Seven cameras are created before Customer runs, because Customer reads indexes 5 and 6.
		game.cameras = new GameObject [7];
		for (int i = 0; i < game.cameras.Length; i++) {
			game.cameras [i] = new GameObject ("camera" + i);
		}
		Panel ("hud", true);
		game.coinslabel = Label ("hud/coins", "");
		game.timelabel = Label ("hud/time", "");
		game.deliveryleft = Label ("hud/deliveries", "");
		game.minimap = Sprite ("hud/minimap", "minimap").gameObject;
		game.controlbuttonspanel = Panel ("controls", true);
		game.gearchange = Sprite ("controls/gear", "");
		game.gameoverpanel = Panel ("gameover", false);
		game.levelcompletedpanel = Panel ("complete", false);
		game.bonuscoins = Label ("complete/bonus", "");
		game.pausepanel = Panel ("pause", false);
		game.quitgames = Panel ("quit", false);
		// The help panel starts visible only on the level named exactly "Level 1".
		game.helps = Panel ("help", name == "Level 1");
		game.music = Add<AudioSource> ("music");
		game.music.Play ();
		game.engineaudio = Add<AudioSource> ("engine");
		game.engineaudio.Play ();
		// The first set has 15 points, spawn0 to spawn14, at x = 0 to 140 and z = 0. The second
		// set has 14 points at z = 100.
		game.spawnpoints = SpawnPoints ("spawn", 15, 0);
		game.spawnpoints2 = SpawnPoints ("spawn2 ", 14, 100);

		game.truck = new GameObject ("truck");
		game.truck.tag = "truck";
		game.truck.AddComponent<Rigidbody> ();
		game.truck.AddComponent<Collider> ();
		foreach (string part in new [] { "gari", "gariright", "garileft" }) {
			Add<Collider> (part).gameObject.tag = part;
		}

		// Both popups and their panels must exist before Customer, ExtraCoins and ExtraTime run,
		// because those steps copy the panels and sprites from popups.
		UISprite coinpopup = Popup ("coinpopup/coin");
		UISprite timepopup = Popup ("timepopup/time");
		PlusTweenFinishMethod popups = Add<PlusTweenFinishMethod> ("popups");
		popups.pluscoins = coinpopup;
		popups.pluscoinspannel = Panel ("coinpopup", false);
		popups.plustime = timepopup;
		popups.plustimepannel = Panel ("timepopup", false);
		// When a popup's position tween finishes, it calls the matching method on popups.
		coinpopup.GetComponent<TweenPosition> ().onFinished = popups.ontweenfinishedcoins;
		timepopup.GetComponent<TweenPosition> ().onFinished = popups.ontweenfinishedtime;

		game.people = Customer ("customer", game, popups);
		game.people2 = Customer ("customer2", game, popups);

		ExtraCoins coins = Add<ExtraCoins> ("coins");
		coins.sound = coins.gameObject.AddComponent<AudioSource> ();
		coins.coin = coins.gameObject;
		coins.coinspanel = popups.pluscoinspannel;
		coins.coinssprite = coinpopup;

		ExtraTime time = Add<ExtraTime> ("time");
		time.sound = time.gameObject.AddComponent<AudioSource> ();
		time.time = time.gameObject;
		time.timepanel = popups.plustimepannel;
		time.timesprite = timepopup;

		Add<Blockers> ("blocker").label = Label ("hud/warning", "Road blocked!");
		Add<Colliders> ("wall").gameover = game.gameoverpanel;
	}

	static GameObject Customer (string name, General game, PlusTweenFinishMethod popups) {
		Delivery delivery = Add<Delivery> (name);
		delivery.rightdoor = Add<Animation> (name + " rightdoor").gameObject;
		delivery.leftdoor = Add<Animation> (name + " leftdoor").gameObject;
		delivery.rightcamera = game.cameras [5];
		delivery.leftcamera = game.cameras [6];
		delivery.truck = game.truck;
		delivery.coinspanel = popups.pluscoinspannel;
		delivery.coinssprite = popups.pluscoins;
		return delivery.gameObject;
	}

	/// <summary>
	/// Each point i sits 10 units further along x, so points are spaced evenly in a row at the
	/// given z.
	/// </summary>
	static GameObject[] SpawnPoints (string name, int count, float z) {
		GameObject[] points = new GameObject [count];
		for (int i = 0; i < count; i++) {
			points [i] = new GameObject (name + i);
			points [i].transform.position = new Vector3 (10 * i, 0, z);
		}
		return points;
	}

	static UISprite Popup (string name) {
		UISprite sprite = Sprite (name, "");
		// A popup fades its alpha toward 0 while its position tweens toward (0, 1, 0).
		TweenAlpha fade = sprite.gameObject.AddComponent<TweenAlpha> ();
		fade.to = 0;
		sprite.gameObject.AddComponent<TweenPosition> ().to = new Vector3 (0, 1, 0);
		return sprite;
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	static UIPanel Panel (string name, bool shown) {
		UIPanel panel = Add<UIPanel> (name);
		// Shown panels start at alpha 1 and hidden ones at 0. Every panel gets a 0-to-1 alpha
		// tween either way.
		panel.alpha = shown ? 1 : 0;
		TweenAlpha tween = panel.gameObject.AddComponent<TweenAlpha> ();
		tween.from = 0;
		tween.to = 1;
		return panel;
	}

	static UILabel Label (string name, string text) {
		UILabel label = Add<UILabel> (name);
		label.text = text;
		return label;
	}

	static UISprite Sprite (string name, string spriteName) {
		UISprite sprite = Add<UISprite> (name);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// Sets a script's field by its name, as the inspector does.
	/// </summary>
	static void Wire (object script, string field, object value) {
		// GetField with only a name finds public fields only. For an unknown name it returns null,
		// so the SetValue call then throws a NullReferenceException.
		script.GetType ().GetField (field).SetValue (script, value);
	}
}
