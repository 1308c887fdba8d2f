/*
 * Drives the main menu: it shows the coin balance, lets the player spend coins stored in
 * PlayerPrefs to unlock five scenes, opens each scene's level panel and loads levels by build
 * index. Panels are switched by playing a UIPanel's TweenAlpha forward to show it and in reverse
 * to hide it. Unlock state lives in the PlayerPrefs keys SceneNUnlocked, sceneNlevelM and Money.
 * Start and changesprite copy these keys into sprites and labels, and the unlock buttons then read
 * the label text as the lock state. Update refreshes the coin label and the level icons every
 * frame, and restores buttons hidden by a failed purchase once timer runs out.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// Start sets this true and backtomainmenubutton clears it after showing an ad, so at most one
	/// ad is shown per load of this menu.
	/// </summary>
	private bool showstartapp;
	public UIPanel mainmenu;
	public UIPanel quitgame;
	public UIPanel selectscene;
	public UIPanel selectlevelscene2;
	public UIPanel selectlevelscene3;
	public UIPanel selectlevelscene4;
	public UIPanel selectlevelscene7;
	public UIPanel selectlevelscene8;
	public UILabel coinslabel;

	public UISprite scene2picture;
	public UILabel scene2label;
	public GameObject button2;

	public UISprite scene3picture;
	public UILabel scene3label;
	public GameObject button3;

	public UISprite scene4picture;
	public UILabel scene4label;
	public GameObject button4;

	public UISprite scene7picture;
	public UILabel scene7label;
	public GameObject button7;

	public UISprite scene8picture;
	public UILabel scene8label;
	public GameObject button8;

	public UILabel earnmore;

	/// <summary>
	/// Scratch copy of the Money pref used inside the unlock buttons; each purchase attempt reloads
	/// it before comparing against the price.
	/// </summary>
	int coins;
	/// <summary>
	/// Seconds left to show earnmore. A failed purchase sets it to 1, and Update counts it down; at
	/// or below zero Update hides earnmore and re-enables all five unlock buttons.
	/// </summary>
	public float timer;


	public UISprite scene2level2sprite ;
	public UISprite scene2level3sprite ;
	public UISprite scene2level4sprite ;
	public UISprite scene2level5sprite ;

	public UISprite scene3level2sprite ;
	public UISprite scene3level3sprite ;
	public UISprite scene3level4sprite ;
	public UISprite scene3level5sprite ;

	public UISprite scene4level2sprite ;
	public UISprite scene4level3sprite ;
	public UISprite scene4level4sprite ;
	public UISprite scene4level5sprite ;

	public UISprite scene7level2sprite ;
	public UISprite scene7level3sprite ;
	public UISprite scene7level4sprite ;
	public UISprite scene7level5sprite ;

	public UISprite scene8level2sprite ;
	public UISprite scene8level3sprite ;
	public UISprite scene8level4sprite ;
	public UISprite scene8level5sprite ;

	/// <summary>
	/// Works together with showstartapp to gate the back-button ad. Start sets it true, and because
	/// it is public static, other scripts can clear it.
	/// </summary>
	public static bool OnlyOnce;

	/// <summary>
	/// Tap counters for the cheatscene methods, one per scene. They live only on this instance and
	/// are not saved.
	/// </summary>
	private int cheatvar2;
	private int cheatvar3;
	private int cheatvar4;
	private int cheatvar7;
	private int cheatvar8;
	// Use this for initialization
	void Start () {
	
		OnlyOnce = true;
		showstartapp = true;
		// A level left by its menu button can leave timeScale at 0, which would stop the earn-more timer.
		Time.timeScale = 1;



		// init runs before loadAd, and the ad loaded here is the one backtomainmenubutton later
		// shows.
		StartApp.StartAppWrapper.init ();
		
		StartApp.StartAppWrapper.loadAd ( ) ; 

	
		// Swaps in the icons of levels already reached; Update repeats this every frame.
		changesprite ();
		// The label text set here is the lock state the unlock buttons read: UNLOCK means a click
		// tries to buy the scene, and any other text opens its level panel. A missing key reads as
		// 0, so on a fresh install every scene starts locked.
		if (PlayerPrefs.GetInt ("Scene2Unlocked") == 1) {
						scene2picture.spriteName = "SunnadCity";
						scene2label.text = "PLAY";
				} else {
						scene2picture.spriteName = "SunnadCitylocked";
						scene2label.text = "UNLOCK";
				}
		
		if (PlayerPrefs.GetInt ("Scene3Unlocked") == 1) {
						scene3picture.spriteName = "ShapatanCity";
						scene3label.text = "PLAY";
				} else {
						scene3picture.spriteName = "ShapatanCitylocked";
						scene3label.text = "UNLOCK";
				}
		
		if (PlayerPrefs.GetInt ("Scene4Unlocked") == 1) {
						scene4picture.spriteName = "ShapatanCityNight";
						scene4label.text = "PLAY";
				} else {
						scene4picture.spriteName = "ShapatanCityNightlocked";
						scene4label.text = "UNLOCK";
				}
		
		if (PlayerPrefs.GetInt ("Scene7Unlocked") == 1) {
						scene7picture.spriteName = "BeachDay";
						scene7label.text = "PLAY";
				} else {
						scene7picture.spriteName = "BeachDaylocked";
						scene7label.text = "UNLOCK";
				}
		
		if (PlayerPrefs.GetInt ("Scene8Unlocked") == 1) {
						scene8picture.spriteName = "BeachNight";
						scene8label.text = "PLAY";
				} else {
						scene8picture.spriteName = "BeachNightlocked";
						scene8label.text = "UNLOCK";
				}

		
	}

	/// <summary>
	/// Swaps each level 2–5 icon to its unlocked sprite when its sceneNlevelM pref is 1. It never
	/// swaps an icon back, so a locked icon keeps whatever sprite the UISprite was given in the
	/// editor. Level 1 has no entry here, and its select methods load it without a pref check.
	/// </summary>
	void changesprite()
	{
		if (PlayerPrefs.GetInt ("scene2level2") == 1) {
						scene2level2sprite.spriteName="IceCreamLevel2";
				
				}
				if (PlayerPrefs.GetInt ("scene2level3") == 1) {
						scene2level3sprite.spriteName="IceCreamLevel3";
				
				}
				if (PlayerPrefs.GetInt ("scene2level4") == 1) {
						scene2level4sprite.spriteName="IceCreamLevel4";
				
				}
				if (PlayerPrefs.GetInt ("scene2level5") == 1) {
						scene2level5sprite.spriteName="IceCreamLevel5";
				
				}

				if (PlayerPrefs.GetInt ("scene3level2") == 1) {
						scene3level2sprite.spriteName="IceCreamLevel2";
				
				}
				if (PlayerPrefs.GetInt ("scene3level3") == 1) {
						scene3level3sprite.spriteName="IceCreamLevel3";
				
				}
				if (PlayerPrefs.GetInt ("scene3level4") == 1) {
						scene3level4sprite.spriteName="IceCreamLevel4";
				
				}
				if (PlayerPrefs.GetInt ("scene3level5") == 1) {
						scene3level5sprite.spriteName="IceCreamLevel5";
				
				}

				if (PlayerPrefs.GetInt ("scene4level2") == 1) {
						scene4level2sprite.spriteName="IceCreamLevel2";
				
				}
				if (PlayerPrefs.GetInt ("scene4level3") == 1) {
						scene4level3sprite.spriteName="IceCreamLevel3";
				
				}
				if (PlayerPrefs.GetInt ("scene4level4") == 1) {
						scene4level4sprite.spriteName="IceCreamLevel4";
				
				}
				if (PlayerPrefs.GetInt ("scene4level5") == 1) {
						scene4level5sprite.spriteName="IceCreamLevel5";
				
				}
				if (PlayerPrefs.GetInt ("scene7level2") == 1) {
						scene7level2sprite.spriteName="IceCreamLevel2";
				
				}
				if (PlayerPrefs.GetInt ("scene7level3") == 1) {
						scene7level3sprite.spriteName="IceCreamLevel3";
				
				}
				if (PlayerPrefs.GetInt ("scene7level4") == 1) {
						scene7level4sprite.spriteName="IceCreamLevel4";
				
				}
				if (PlayerPrefs.GetInt ("scene7level5") == 1) {
						scene7level5sprite.spriteName="IceCreamLevel5";
				
				}
				if (PlayerPrefs.GetInt ("scene8level2") == 1) {
						scene8level2sprite.spriteName="IceCreamLevel2";
				
				}
				if (PlayerPrefs.GetInt ("scene8level3") == 1) {
						scene8level3sprite.spriteName="IceCreamLevel3";
				
				}
				if (PlayerPrefs.GetInt ("scene8level4") == 1) {
						scene8level4sprite.spriteName="IceCreamLevel4";
				
				}
				if (PlayerPrefs.GetInt ("scene8level5") == 1) {
						scene8level5sprite.spriteName="IceCreamLevel5";
				
				}

	}
	// Update is called once per frame
	void Update () 
	{
		// Read from PlayerPrefs every frame, so coins spent by an unlock button show on the next
		// frame.
		coinslabel.text = " " + PlayerPrefs.GetInt ("Money");

		// timer starts at its default of 0, so the first frame drives it negative and it stays
		// there. While no message is pending, the block below runs every frame and keeps all five
		// buttons active.
		if (timer >= 0)
						timer -= Time.deltaTime;
				// Example: a failed purchase sets timer to 1.0. At 60 fps it reaches zero after
				// about 60 frames; then earnmore hides and the hidden button comes back.
				if (timer <= 0) {
						earnmore.enabled=false;
						button2.SetActive(true);
						button3.SetActive(true);
						button4.SetActive(true);
						button7.SetActive(true);
						button8.SetActive(true);
				}

		// Running this every frame updates icons for levels unlocked while the menu is open,
		// without reloading the scene.
		changesprite ();

	}
	/// <summary>
	/// Fades the main menu out and fades the scene selector in.
	/// </summary>
	public void playgame()
	{
		mainmenu.GetComponent<TweenAlpha> ().PlayReverse ();
		selectscene.GetComponent<TweenAlpha> ().PlayForward ();
	}
	public void moregames()
	{
		// Opens the page through Application.OpenURL and leaves every panel as it is.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=EvraRia");
	}
	/// <summary>
	/// Shows the quit confirmation. quityesbuttonfunction then exits the app, and
	/// quitnobuttonfunction brings the main menu back.
	/// </summary>
	public void quitfunction()
	{
		mainmenu.GetComponent<TweenAlpha> ().PlayReverse ();
		quitgame.GetComponent<TweenAlpha> ().PlayForward ();
	}
	public void quityesbuttonfunction()
	{
		Application.Quit ();
	}
	public void quitnobuttonfunction()
	{
		quitgame.GetComponent<TweenAlpha> ().PlayReverse ();
		mainmenu.GetComponent<TweenAlpha> ().PlayForward ();
	}

	public void backtomainmenubutton()
	{
		
		// The ad is shown only on the first return to the main menu after Start, and only while
		// OnlyOnce is true. Calling loadAd right after showAd preloads the next ad.
		if (OnlyOnce)
						if (showstartapp) {


								StartApp.StartAppWrapper.showAd();
								StartApp.StartAppWrapper.loadAd();
								showstartapp=false;

						   }

		mainmenu.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();

	}

	//CHEATSSSSSSSSSSSS
	public void cheatscene2()
	{
		// On exactly the 15th call the label becomes PLAY, so unlockscene2button then opens the
		// level panel without spending coins. Scene2Unlocked is not written, so Start sets the
		// label back to UNLOCK on the next load. Calls after the 15th change nothing. The other
		// cheatscene methods do the same for their own scenes.
		cheatvar2++;
		
		if (cheatvar2==15) {
						scene2label.text = "PLAY";
				}
		
	}
	
	public void cheatscene3()
	{
		cheatvar3++;
		
		if (cheatvar3==15) {
			
			scene3label.text = "PLAY";
		}
	}
	
	public void cheatscene4()
	{
		cheatvar4++;
		
		if (cheatvar4==15) {
			
			scene4label.text = "PLAY";
		}
	}
	
	public void cheatscene7()
	{
		cheatvar7++;

		if (cheatvar7==15) {
			scene7label.text = "PLAY";
		}
	}
	
	public void cheatscene8()
	{

		cheatvar8++;
		
		if (cheatvar8==15) {
			
			scene8label.text = "PLAY";
		}
	}
	//CHEATSSSSSSEENENNDDDDD

	/////////////.......UNLOCK SCENEEEEEEE BUTTONS....///////////
	public void backtoselectscenebutton()
	{
		// Plays all five level panels in reverse, so one back button works for whichever panel is
		// open.
		selectscene.GetComponent<TweenAlpha> ().PlayForward ();
		selectlevelscene2.GetComponent<TweenAlpha> ().PlayReverse ();
		selectlevelscene3.GetComponent<TweenAlpha> ().PlayReverse ();
		selectlevelscene4.GetComponent<TweenAlpha> ().PlayReverse ();
		selectlevelscene7.GetComponent<TweenAlpha> ().PlayReverse ();
		selectlevelscene8.GetComponent<TweenAlpha> ().PlayReverse ();
	}
	/// <summary>
	/// Chooses by the label text whether to buy scene 2 or open its level panel. Example: with
	/// Money at 700, the balance drops to 200, the picture and label switch, and Scene2Unlocked is
	/// saved as 1. With Money at 400 nothing is spent; earnmore shows and button2 stays hidden
	/// until Update restores it about one second later.
	/// </summary>
	public void unlockscene2button()
	{
		if (scene2label.text == "UNLOCK") {
			Debug.Log("in loop");
			
			coins=PlayerPrefs.GetInt("Money");
			if(coins>=500){
				coins = coins-500;
				scene2picture.spriteName = "SunnadCity";
				scene2label.text="PLAY";
				PlayerPrefs.SetInt ("Money",coins);
				PlayerPrefs.SetInt("Scene2Unlocked",1);
			}
			else{
				
				earnmore.enabled=true;
				button2.SetActive(false);
				timer=1.0f;
			}
		} else {
				
			selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
			selectlevelscene2.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}
	
	/// <summary>
	/// Same flow as unlockscene2button, with a price of 3000 coins. Scenes 4, 7 and 8 cost 6000,
	/// 15000 and 20000.
	/// </summary>
	public void unlockscene3button()
	{
		if (scene3label.text == "UNLOCK") {
			coins=PlayerPrefs.GetInt("Money");
			if(coins>=3000)
			{
				coins = coins-3000;
				scene3picture.spriteName="ShapatanCity";
				scene3label.text="PLAY";
				PlayerPrefs.SetInt ("Money",coins);
				PlayerPrefs.SetInt("Scene3Unlocked",1);
			}
			else{
				earnmore.enabled=true;
				button3.SetActive(false);
				timer=1.0f;
			}
		} else {
			selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
			selectlevelscene3.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}
	
	public void unlockscene4button()
	{
		if (scene4label.text == "UNLOCK") {
			coins=PlayerPrefs.GetInt("Money");
			if(coins>=6000)
			{
				coins = coins-6000;
				scene4picture.spriteName="ShapatanCityNight";
				scene4label.text="PLAY";
				PlayerPrefs.SetInt ("Money",coins);
				PlayerPrefs.SetInt("Scene4Unlocked",1);
			}
			else{
				earnmore.enabled=true;
				button4.SetActive(false);
				timer=1.0f;
			}
		} else {
			
			selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
			selectlevelscene4.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}

	public void unlockscene7button()
	{
		if (scene7label.text == "UNLOCK") {
			coins=PlayerPrefs.GetInt("Money");
			if(coins>=15000)
			{
				coins = coins-15000;
				scene7picture.spriteName="BeachDay";
				scene7label.text="PLAY";
				PlayerPrefs.SetInt ("Money",coins);
				PlayerPrefs.SetInt("Scene7Unlocked",1);
			}
			else{
				earnmore.enabled=true;
				button7.SetActive(false);
				timer=1.0f;
			}
		} else {
			
			selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
			selectlevelscene7.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}
	
	public void unlockscene8button()
	{
		if (scene8label.text == "UNLOCK") {
			coins=PlayerPrefs.GetInt("Money");
			if(coins>=20000)
			{
				coins = coins-20000;
				scene8picture.spriteName="BeachNight";
				scene8label.text="PLAY";
				PlayerPrefs.SetInt ("Money",coins);
				PlayerPrefs.SetInt("Scene8Unlocked",1);
			}
			else{
				earnmore.enabled=true;
				button8.SetActive(false);
				timer=1.0f;
			}
		} else {
			
			selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
			selectlevelscene8.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}
	/////////////////...........SCENE SELECT BUTTONS...///////////////////
	public void selectscene1()
	{
		// The LoadLevel arguments are build-settings indices: scene2 uses 3–7, scene3 8–12, scene4
		// 13–17, scene7 18–22, scene8 23–27. Reordering the build list breaks every one of these
		// calls.
		Application.LoadLevel (2);
	}
	/// <summary>
	/// Opens the scene 2 level panel directly, skipping the label and Scene2Unlocked check that
	/// unlockscene2button applies.
	/// </summary>
	public void selectscene2()
	{
		
		selectlevelscene2.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();

	}
	/// <summary>
	/// Level 1 loads with no pref check. Levels 2–5 below load only when their sceneNlevelM pref is
	/// 1; otherwise the click does nothing.
	/// </summary>
	public void selectscene2level1()
	{
		
		Application.LoadLevel (3);
	}
	
	public void selectscene2level2()
	{
		
		if (PlayerPrefs.GetInt ("scene2level2") == 1) {
			Application.LoadLevel (4);
				}
	}
	
	public void selectscene2level3()
	{
		
		if (PlayerPrefs.GetInt ("scene2level3") == 1) {
			Application.LoadLevel (5);
				}
		
	}
	
	public void selectscene2level4()
	{
		
		if (PlayerPrefs.GetInt ("scene2level4") == 1) {
			Application.LoadLevel (6);
				}

	}
	
	public void selectscene2level5()
	{
		
		if (PlayerPrefs.GetInt ("scene2level5") == 1) {
			Application.LoadLevel (7);
				}

	}


	public void selectscene3()
	{
		
		selectlevelscene3.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
		
	}
	/// <summary>
	/// Uses the same gating as the scene 2 level methods, with the next block of build indices.
	/// </summary>
	public void selectscene3level1()
	{
		
		Application.LoadLevel (8);
	}
	
	public void selectscene3level2()
	{
		
		if (PlayerPrefs.GetInt ("scene3level2") == 1) {
			Application.LoadLevel (9);
		}
	}
	
	public void selectscene3level3()
	{
		
		if (PlayerPrefs.GetInt ("scene3level3") == 1) {
			Application.LoadLevel (10);
		}
		
	}
	
	public void selectscene3level4()
	{
		
		if (PlayerPrefs.GetInt ("scene3level4") == 1) {
			Application.LoadLevel (11);
		}
		
	}
	
	public void selectscene3level5()
	{
		
		if (PlayerPrefs.GetInt ("scene3level5") == 1) {
			Application.LoadLevel (12);
		}
		
	}


	public void selectscene4()
	{
		
		selectlevelscene4.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
		
	}
		public void selectscene4level1()
		{
			
			Application.LoadLevel (13);
		}
		
		public void selectscene4level2()
		{
			
			if (PlayerPrefs.GetInt ("scene4level2") == 1) {
				Application.LoadLevel (14);
			}
		}
		
		public void selectscene4level3()
		{
			
			if (PlayerPrefs.GetInt ("scene4level3") == 1) {
				Application.LoadLevel (15);
			}
			
		}
		
		public void selectscene4level4()
		{
			
			if (PlayerPrefs.GetInt ("scene4level4") == 1) {
				Application.LoadLevel (16);
			}
			
		}
		
		public void selectscene4level5()
		{
			
			if (PlayerPrefs.GetInt ("scene4level5") == 1) {
				Application.LoadLevel (17);
			}
			
		}

	/// <summary>
	/// Like selectscene2, this opens the panel without checking whether scene 7 is unlocked.
	/// </summary>
	public void selectscene7()
	{
		
		selectlevelscene7.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
		
	}
	
	public void selectscene7level1()
	{
		
		Application.LoadLevel (18);
	}
	
	public void selectscene7level2()
	{
		
		if (PlayerPrefs.GetInt ("scene7level2") == 1) {
			Application.LoadLevel (19);
				}
	}
	
	public void selectscene7level3()
	{
		
		if (PlayerPrefs.GetInt ("scene7level3") == 1) {
			Application.LoadLevel (20);
				}
		
	}
	
	public void selectscene7level4()
	{
		
		if (PlayerPrefs.GetInt ("scene7level4") == 1) {
			Application.LoadLevel (21);
				}
		
	}
	
	public void selectscene7level5()
	{
		
		if (PlayerPrefs.GetInt ("scene7level5") == 1) {
			Application.LoadLevel (22);
				}
		
	}

	public void selectscene8()
	{
		
		selectlevelscene8.GetComponent<TweenAlpha> ().PlayForward ();
		selectscene.GetComponent<TweenAlpha> ().PlayReverse ();
		
	}
	
	public void selectscene8level1()
	{
		
		Application.LoadLevel (23);
	}
	
	public void selectscene8level2()
	{
		
		if (PlayerPrefs.GetInt ("scene8level2") == 1) {
			Application.LoadLevel (24);
				}
	}
	
	public void selectscene8level3()
	{
		
		if (PlayerPrefs.GetInt ("scene8level3") == 1) {
			Application.LoadLevel (25);
				}
		
	}
	
	public void selectscene8level4()
	{
		
		if (PlayerPrefs.GetInt ("scene8level4") == 1) {
			Application.LoadLevel (26);
				}
		
	}
	
	public void selectscene8level5()
	{
		
		if (PlayerPrefs.GetInt ("scene8level5") == 1) {
			// This is the highest index used, so the build list needs at least 28 scenes for this
			// call to load.
			Application.LoadLevel (27);
				}
		
	}
}
