/*
 * Runs one delivery level of a driving game. Start reads the loaded scene's name to set the
 * countdown, the delivery quota and the first customer spawn, and Update then drives the level
 * every frame. Each frame it respawns the customer when the static deliverypointinscene flag is
 * cleared, counts down the clock, watches the truck's roll, and compares the quota with
 * Delivery.deliveries to choose between game over and level complete. Both end states, pause and
 * the Escape quit prompt freeze play through Time.timeScale, and the public button methods undo
 * that or load another scene by build index.
 */
using UnityEngine;

public class General : MonoBehaviour
{	
	/// <summary>
	/// Views switched by camerachange. Start indexes seven entries (0 to 6), so the array needs at
	/// least seven.
	/// </summary>
	public GameObject[] cameras;
	/// <summary>
	/// Index of the active camera. It starts at 0, and camerachange keeps it within 0 to 4.
	/// </summary>
	private int cameraarraycounter;
	public UILabel coinslabel;
	public UILabel timelabel;
	
	/// <summary>
	/// Seconds left in the level. It is static, so it outlives a scene load, and Start must set it
	/// for every level.
	/// </summary>
	public static float timer;

	/// <summary>
	/// Seconds the truck may stay rolled over before game over. The field initializer gives 2 on
	/// each level load, and nothing in the class refills it, so time spent tilted adds up across
	/// separate tilts.
	/// </summary>
	private float timergameover = 2f;
	
	/// <summary>
	/// Static end flag. Start clears it because static values survive a restart. Once true, Update
	/// shows the game-over panel and freezes time on every frame.
	/// </summary>
	public static bool gameover;
	public UIPanel gameoverpanel;
	public UIPanel controlbuttonspanel;
	public UIPanel levelcompletedpanel;
	public UIPanel pausepanel;
	public UIPanel quitgames;
	
	/// <summary>
	/// Delivery quota for the level. Start sets it per scene, and Update compares it with
	/// Delivery.deliveries.
	/// </summary>
	public int deliveries;
	
	/// <summary>
	/// Update sets this five seconds after the quota is met. It blocks the Escape prompt and
	/// triggers the level-complete panel and the bonus.
	/// </summary>
	public bool levelcompletedcheck;
	
	public UISprite gearchange;
	
	public GameObject minimap;
	
	public AudioSource music;
	public AudioSource engineaudio;
	
	/// <summary>
	/// Delay in seconds between meeting the quota and showing the level-complete panel. Start sets
	/// it to 5.
	/// </summary>
	private float levelcompletedtimer;
	/// <summary>
	/// True once the quota is met. It stops the countdown from causing game over and starts
	/// levelcompletedtimer.
	/// </summary>
	private bool timecheck;
	
	/// <summary>
	/// Customer positions, with index 0 as the first spawn. The array must be longer than the
	/// largest index randomnumbergeneration returns for the level; for example, the C levels roll
	/// up to 14, so they need 15 entries.
	/// </summary>
	public GameObject[] spawnpoints;
	public GameObject people;
	/// <summary>
	/// Static flag. While it is true, a customer is placed. When it is cleared outside this class,
	/// Update moves people to a new random spawn on the next frame and sets the flag again.
	/// </summary>
	public static bool deliverypointinscene;
	/// <summary>
	/// The latest roll of randomnumbergeneration. previousrand holds the last accepted pick, so the
	/// customer never appears at the same spawn twice in a row.
	/// </summary>
	public int rand;
	public int previousrand;
	
	public bool pausecheck;

	public GameObject people2;
	/// <summary>
	/// Second set of spawns, used only on D and E levels. It shares the index k with spawnpoints,
	/// so it must cover the same range: 10 entries for D levels and 14 for E levels.
	/// </summary>
	public GameObject[] spawnpoints2;
	
	public GameObject truck;
	
	public UILabel bonuscoins;
	private int bonusvalue;
	/// <summary>
	/// Records whether the one-time end-of-level work has run. Game over and level complete share
	/// it, so whichever fires first uses it up.
	/// </summary>
	private int count;
	
	public UILabel deliveryleft;
	
	public UIPanel helps;
	public float bonustimer;

/// <summary>
/// Start sets this to true on every level load. Every ad display in the class requires it.
/// </summary>
public static bool OnlyOnce;

	
	/// <summary>
	/// Resets per-level state. The statics timer, gameover, deliverypointinscene and OnlyOnce keep
	/// their values across Application.LoadLevel, so each is set here before Update runs.
	/// </summary>
	void Start ()
	{
	OnlyOnce = true;

// Starts both ad SDKs and prefetches a Heyzap video and interstitial, so isAvailable can report
// true when Escape or game over try to show one.
Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	
		//camera initialization
		cameras[0].SetActive(true);
		// Only camera 0 starts active. camerachange relies on exactly one camera being on, the one
		// at cameraarraycounter.
		cameras[1].SetActive(false);
		cameras[2].SetActive(false);
		cameras[3].SetActive(false);
		cameras[4].SetActive(false);
		cameras[5].SetActive(false);
		cameras[6].SetActive(false);
		cameraarraycounter = 0;

bonustimer = 300;

count = 0;

		pausecheck = false;	
		
		previousrand = 0;
		
		minimap.SetActive(true);
		gameover = false;
		
		// Time.timeScale survives scene loads, and game over, level complete and pause all leave
		// it at 0. A restart would stay frozen without this reset; the menu resets it in its own Start.
		Time.timeScale = 1;
		
		levelcompletedcheck = false;
		
		// This name is one of the two that gearchangeimage toggles between.
		gearchange.spriteName = "ICeCreamGearShift";
		
		levelcompletedtimer = 5;
		timecheck = false;
		
		// Each level name picks the countdown and the quota. The lettered sets follow one pattern:
		// A gives 50 s for 3, B 100 s for 6, C 150 s for 9, D 200 s for 12 and E 250 s for 15.
		// Start leaves timer and deliveries unset for a scene name not listed here.
		if (Application.loadedLevelName == "Level 1")
		{
			
			// On the first play of Level 1, time is frozen so the help panel stays up until
			// helpremovebutton saves firsttime = 1 and restores timeScale. Later plays hide the
			// panel at once.
			if (PlayerPrefs.GetInt("firsttime") == 1)
			{
				helps.alpha = 0;
			}
			
			else 
			{
			Time.timeScale = 0;
			}
			// Level 1 allows 60 seconds for 3 deliveries.
			timer = 60;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 2A")
		{			
			timer = 50;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 2B")
		{
			timer = 100;
			deliveries = 6;	
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 2C")
		{			
			timer = 150;
			deliveries = 9;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 2D")
		{
			timer = 200;
			deliveries = 12;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			// D and E levels also place a second customer, at spawnpoints2[0].
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 2E")
		{			
			timer = 250;
			deliveries = 15;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
		}
		
		
		
		if (Application.loadedLevelName == "Level 3A")
		{			
			timer = 50;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 3B")
		{
			timer = 100;
			deliveries = 6;	
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 3C")
		{			
			timer = 150;
			deliveries = 9;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 3D")
		{
			timer = 200;
			deliveries = 12;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 3E")
		{			
			timer = 250;
			deliveries = 15;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		
		
		if (Application.loadedLevelName == "Level 4A")
		{			
			timer = 50;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 4B")
		{
			timer = 100;
			deliveries = 6;	
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 4C")
		{			
			timer = 150;
			deliveries = 9;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 4D")
		{
			timer = 200;
			deliveries = 12;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 4E")
		{			
			timer = 250;
			deliveries = 15;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 7A")
		{			
			timer = 50;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 7B")
		{
			timer = 100;
			deliveries = 6;	
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 7C")
		{			
			timer = 150;
			deliveries = 9;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 7D")
		{
			timer = 200;
			deliveries = 12;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 7E")
		{			
			timer = 250;
			deliveries = 15;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		
		
		if (Application.loadedLevelName == "Level 8A")
		{			
			timer = 50;
			deliveries = 3;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 8B")
		{
			timer = 100;
			deliveries = 6;	
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 8C")
		{			
			timer = 150;
			deliveries = 9;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			deliverypointinscene = true;
		}
		
		if (Application.loadedLevelName == "Level 8D")
		{
			timer = 200;
			deliveries = 12;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			
			deliverypointinscene = true;
		}
		
		
		if (Application.loadedLevelName == "Level 8E")
		{			
			timer = 250;
			deliveries = 15;
			people.transform.position = spawnpoints[0].transform.position;
			people.transform.rotation = spawnpoints[0].transform.rotation;
			people2.transform.position = spawnpoints2[0].transform.position;
			people2.transform.rotation = spawnpoints2[0].transform.rotation;
			deliverypointinscene = true;
		}
		
	}
	
	
	/// <summary>
	/// Picks a spawn index for the next customer. Random.Range with ints excludes the upper bound,
	/// so Range(0, 6) yields 0 to 5. If the roll equals previousrand, the method recurses; the
	/// inner call overwrites the rand field, so the outer return still gives the fresh value.
	/// Example: previousrand is 3 and the roll is 3, so it re-rolls 5, previousrand becomes 5, and
	/// 5 is returned.
	/// </summary>
	int randomnumbergeneration()
	{
		if (Application.loadedLevelName == "Level 1")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 2A")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 2B")
		{
			rand = Random.Range (0, 12);
		}
		
		if (Application.loadedLevelName == "Level 2C")
		{
			rand = Random.Range (0, 15);
		}
		
		if (Application.loadedLevelName == "Level 2D")
		{
			rand = Random.Range (0, 10);
		}
		
		if (Application.loadedLevelName == "Level 2E")
		{
			rand = Random.Range (0, 14);
		}
		
		
		if (Application.loadedLevelName == "Level 3A")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 3B")
		{
			rand = Random.Range (0, 12);
		}
		
		if (Application.loadedLevelName == "Level 3C")
		{
			rand = Random.Range (0, 15);
		}
		
		if (Application.loadedLevelName == "Level 3D")
		{
			rand = Random.Range (0, 10);
		}
		
		if (Application.loadedLevelName == "Level 3E")
		{
			rand = Random.Range (0, 14);
		}
		
		
		
		if (Application.loadedLevelName == "Level 4A")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 4B")
		{
			rand = Random.Range (0, 12);
		}
		
		if (Application.loadedLevelName == "Level 4C")
		{
			rand = Random.Range (0, 15);
		}
		
		if (Application.loadedLevelName == "Level 4D")
		{
			rand = Random.Range (0, 10);
		}
		
		if (Application.loadedLevelName == "Level 4E")
		{
			rand = Random.Range (0, 14);
		}
		
		
		if (Application.loadedLevelName == "Level 7A")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 7B")
		{
			rand = Random.Range (0, 12);
		}
		
		if (Application.loadedLevelName == "Level 7C")
		{
			rand = Random.Range (0, 15);
		}
		
		if (Application.loadedLevelName == "Level 7D")
		{
			rand = Random.Range (0, 10);
		}
		
		if (Application.loadedLevelName == "Level 7E")
		{
			rand = Random.Range (0, 14);
		}
		
		
		if (Application.loadedLevelName == "Level 8A")
		{
			rand = Random.Range (0, 6);
		}
		
		if (Application.loadedLevelName == "Level 8B")
		{
			rand = Random.Range (0, 12);
		}
		
		if (Application.loadedLevelName == "Level 8C")
		{
			rand = Random.Range (0, 15);
		}
		
		if (Application.loadedLevelName == "Level 8D")
		{
			rand = Random.Range (0, 10);
		}
		
		if (Application.loadedLevelName == "Level 8E")
		{
			rand = Random.Range (0, 14);
		}
		
		
		
		// The recursion ends only on a roll that differs from previousrand, so the range must hold
		// at least two values.
		if (rand == previousrand)
		{
			randomnumbergeneration();
		}
		
		else
		{
			previousrand = rand;
		}
		
		return rand;
	}
	
	
	void Update () 
		{


	// Escape opens the quit prompt only during live play: not paused, not over and not complete.
	// It freezes time but leaves the audio running, and quitgameno restores timeScale.
	if (Input.GetKeyDown(KeyCode.Escape)) 
		{
				if (pausecheck==false && gameover == false && levelcompletedcheck == false)
				{
				Time.timeScale = 0;
				quitgames.GetComponent<TweenAlpha>().PlayForward();
				
					// The interstitial shows only once the Heyzap prefetch started in Start has
					// finished.
					if ( OnlyOnce && Heyzap.HZInterstitialAd.isAvailable()) 
					{
						Heyzap.HZInterstitialAd.show();
					}
				}
		}
	
	
	
		// localEulerAngles.z is the truck's roll in degrees, and a value from 80 to 300 means it
		// lies on its side or roof. Each such frame drains timergameover, and the game ends once
		// it reaches zero. Example: at 60 fps, about 120 tilted frames use up the 2 seconds.
		if (truck.transform.localEulerAngles.z>=80 && truck.transform.localEulerAngles.z<=300)
		{	
			if (timergameover>=0)
			{
				timergameover -= Time.deltaTime;
			}
			if (timergameover<=0)
			{
				gameover = true;
			}
		}
		
		
		if (truck.transform.localEulerAngles.z<=-80  && truck.transform.localEulerAngles.z>=-300)
		{	
			if (timergameover>=0)
			{
				timergameover -= Time.deltaTime;
			}
			if (timergameover<=0)
			{
				gameover = true;
			}
		}


		if (deliverypointinscene == false)
		{	
			// k indexes both spawn arrays, so the people2 moves below need spawnpoints2 to cover
			// the same range as spawnpoints.
			int k =  randomnumbergeneration();
			
			
			people.transform.position = spawnpoints[k].transform.position;
			people.transform.rotation = spawnpoints[k].transform.rotation;
			deliverypointinscene = true;
			

			// Only D and E levels move the second customer.
			if (Application.loadedLevelName == "Level 2D")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 2E")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 3D")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 3E")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 4D")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 4E")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			
			if (Application.loadedLevelName == "Level 7D")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 7E")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 8D")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
			if (Application.loadedLevelName == "Level 8E")
			{
				people2.transform.position = spawnpoints2[k].transform.position;
				people2.transform.rotation = spawnpoints2[k].transform.rotation;
			}
			
		}
		
		// These labels are rewritten every frame from the static Delivery counters. deliveryleft
		// shows the quota minus the deliveries made; for example, 9 - 4 = 5.
		coinslabel.text = " " + Delivery.coins.ToString();
		
		deliveryleft.text = " " + (deliveries-Delivery.deliveries).ToString();
		
		// Coins are saved to PlayerPrefs every frame, so the stored total follows Delivery.coins,
		// including the bonus added at level completion.
		PlayerPrefs.SetInt("Money", Delivery.coins);
		timelabel.text = " " + timer.ToString("F0");
		// deltaTime is 0 while timeScale is 0, so the clock stops during pause and the help
		// screen. It can dip just below zero before game over fires. Once all deliveries are
		// made, running out of time no longer ends the game.
		if (timer >=0)
		{
			timer -= Time.deltaTime;
		}
		
		if (timer <=0 && timecheck == false)
		{
			gameover = true;
		}
		
		// Counts down the 5-second delay after the quota is met. When it ends, levelcompletedcheck
		// triggers the level-complete block below in the same frame.
		if (timecheck == true)
		{
			if (levelcompletedtimer>=0)
			{
				levelcompletedtimer -= Time.deltaTime;
			}
			
			if (levelcompletedtimer<=0)
			{
				levelcompletedcheck = true;
			}
		}
		
		
		// Meeting the quota unlocks the next level in the set by writing sceneNlevelM = 1; for
		// example, Level 2A writes scene2level2. E levels and Level 1 write no key. Update keeps
		// running at timeScale 0, so this check and its writes repeat on every later frame.
		if (deliveries == Delivery.deliveries)
		{
				timecheck = true;
			
			
				if (Application.loadedLevelName == "Level 2A")
				{
					PlayerPrefs.SetInt("scene2level2", 1);
				}
				
				if (Application.loadedLevelName == "Level 2B")
				{
					PlayerPrefs.SetInt("scene2level3", 1);
				}
				
				if (Application.loadedLevelName == "Level 2C")
				{
					PlayerPrefs.SetInt("scene2level4", 1);
				}
				
				if (Application.loadedLevelName == "Level 2D")
				{
					PlayerPrefs.SetInt("scene2level5", 1);
				}
				
				
				if (Application.loadedLevelName == "Level 3A")
				{
					PlayerPrefs.SetInt("scene3level2", 1);
				}
				
				if (Application.loadedLevelName == "Level 3B")
				{
					PlayerPrefs.SetInt("scene3level3", 1);
				}
				
				if (Application.loadedLevelName == "Level 3C")
				{
					PlayerPrefs.SetInt("scene3level4", 1);
				}
				
				if (Application.loadedLevelName == "Level 3D")
				{
					PlayerPrefs.SetInt("scene3level5", 1);
				}
				
				if (Application.loadedLevelName == "Level 4A")
				{
					PlayerPrefs.SetInt("scene4level2", 1);
				}
				
				if (Application.loadedLevelName == "Level 4B")
				{
					PlayerPrefs.SetInt("scene4level3", 1);
				}
				
				if (Application.loadedLevelName == "Level 4C")
				{
					PlayerPrefs.SetInt("scene4level4", 1);
				}
				
				if (Application.loadedLevelName == "Level 4D")
				{
					PlayerPrefs.SetInt("scene4level5", 1);
				}
				
				if (Application.loadedLevelName == "Level 7A")
				{
					PlayerPrefs.SetInt("scene7level2", 1);
					
				}
				
				if (Application.loadedLevelName == "Level 7B")
				{
					PlayerPrefs.SetInt("scene7level3", 1);
				}
				
				if (Application.loadedLevelName == "Level 7C")
				{
					PlayerPrefs.SetInt("scene7level4", 1);
				}
				
				if (Application.loadedLevelName == "Level 7D")
				{
					PlayerPrefs.SetInt("scene7level5", 1);
				}
				
				if (Application.loadedLevelName == "Level 8A")
				{
					PlayerPrefs.SetInt("scene8level2", 1);
				}
				
				if (Application.loadedLevelName == "Level 8B")
				{
					PlayerPrefs.SetInt("scene8level3", 1);
				}
				
				if (Application.loadedLevelName == "Level 8C")
				{
					PlayerPrefs.SetInt("scene8level4", 1);
				}
				
				if (Application.loadedLevelName == "Level 8D")
				{
					PlayerPrefs.SetInt("scene8level5", 1);
				}
		}
		
		
		
		// This block runs every frame after game over, so the tween calls and the timeScale write
		// repeat. count limits the interstitial to one showing per level load.
		if (gameover == true)
		{
			music.Pause();
			engineaudio.Pause();
			controlbuttonspanel.GetComponent<TweenAlpha>().PlayReverse();
			gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
			minimap.SetActive(false);
			Time.timeScale = 0;
			
				if (count == 0 &&  OnlyOnce && Heyzap.HZInterstitialAd.isAvailable()) 
				{
					Heyzap.HZInterstitialAd.show();
					count ++;
				}
		}
		
		if (levelcompletedcheck == true)
		{
			
			music.Pause();
			engineaudio.Pause();
			
			// The bonus is three coins per second left, rounded: 42.6 s gives 43 * 3 = 129. Time
			// is frozen after the first pass, so the label keeps the same value on later frames.
			bonusvalue = Mathf.RoundToInt(timer);
			
			bonusvalue *= 3;
			
			bonuscoins.text = bonusvalue.ToString();
			
			controlbuttonspanel.GetComponent<TweenAlpha>().PlayReverse();
			levelcompletedpanel.GetComponent<TweenAlpha>().PlayForward();
			minimap.SetActive(false);
			
			// count makes sure the bonus is added to Delivery.coins once rather than on every
			// frozen frame.
			if (count == 0)
			{
				Delivery.coins += bonusvalue;
				
				if ( OnlyOnce && UnityEngine.Advertisements.Advertisement.IsReady()) 
				{
					UnityEngine.Advertisements.Advertisement.Show();
				}
				
				count ++;
			}
			
			Time.timeScale = 0;
		}
		
	}
	
	
	/// <summary>
	/// Closes the first-run help. It fades the panel out, records firsttime so Start hides the
	/// panel on later loads, and restarts the time that Start froze.
	/// </summary>
	public void helpremovebutton()
	{
		helps.GetComponent<TweenAlpha>().PlayReverse();
		PlayerPrefs.SetInt("firsttime", 1);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Turns off the current camera and turns on the next. At 5 the counter wraps to 0, so the
	/// cycle runs over indices 0 to 4. Example: counter 4 becomes 5, cameras[4] goes off, the
	/// counter resets, and cameras[0] comes on.
	/// </summary>
	public void camerachange()
	{
		cameraarraycounter ++;
		
		if (cameraarraycounter == 5)
		{
			cameras[cameraarraycounter-1].SetActive(false);
			cameraarraycounter = 0;
		}
		
		else
		{
			cameras[cameraarraycounter-1].SetActive(false);
		}
		
		cameras[cameraarraycounter].SetActive(true);
	}
	
	/// <summary>
	/// Pauses play. It may show a Unity ad, swaps the control panel for the pause panel, hides the
	/// minimap, pauses both audio sources and freezes time. pausecheck then blocks the Escape
	/// prompt until resumebutton clears it.
	/// </summary>
	public void pausebuttonpressed()
	{
				
				if ( OnlyOnce && UnityEngine.Advertisements.Advertisement.IsReady()) 
				{
					UnityEngine.Advertisements.Advertisement.Show();
				}
		
		controlbuttonspanel.GetComponent<TweenAlpha>().PlayReverse();
		pausepanel.GetComponent<TweenAlpha>().PlayForward();
		minimap.SetActive(false);
		music.Pause();
		engineaudio.Pause();
		Time.timeScale = 0;
		pausecheck = true;
	}
	
	/// <summary>
	/// Reverses each step of pausebuttonpressed, including restarting both audio sources and
	/// setting timeScale back to 1.
	/// </summary>
	public void resumebutton()
	{
		controlbuttonspanel.GetComponent<TweenAlpha>().PlayForward();
		pausepanel.GetComponent<TweenAlpha>().PlayReverse();
		minimap.SetActive(true);
		music.Play();
		engineaudio.Play();
		Time.timeScale = 1;
		pausecheck = false;
	}
	
	public void mainmenubuttonpressed()
	{	
		// Loads build index 0. Start resets the static game-state flags when a level is loaded
		// again.
		Application.LoadLevel(0);
	}
	
	public void restartlevelbuttonpressed()
	{
		// Reloads the current scene by name. Start then resets the statics that would otherwise
		// carry over from the finished run.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	/// <summary>
	/// Toggles between the two gear sprites. Any other sprite name becomes the first one.
	/// </summary>
	public void gearchangeimage()
	{
		if (gearchange.spriteName == "ICeCreamGearShift")
		{
			gearchange.spriteName = "ICeCreamGearShift1";
		}
		
		else
		{
			gearchange.spriteName = "ICeCreamGearShift";
		}
	}
	
	public void quitgameyes()
	{
		Application.Quit();
	}
	
	public void quitgameno()
	{
		// Unfreezes the time that the Escape handler froze, then fades the prompt out.
		Time.timeScale = 1;
		quitgames.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	
	/// <summary>
	/// These buttons load scenes by build index, so reordering the scene list in Build Settings
	/// changes which scene each one opens.
	/// </summary>
	public void level2scene2()
	{
		Application.LoadLevel(3);
	}	
	
	public void level3scene2()
	{
		Application.LoadLevel(4);
	}
	
	public void level4scene2()
	{
		Application.LoadLevel(5);
	}	
	
	public void level5scene2()
	{
		Application.LoadLevel(6);
	}
	


	public void level2scene3()
	{
		Application.LoadLevel(8);
	}	
	
	public void level3scene3()
	{
		Application.LoadLevel(9);
	}
	
	public void level4scene3()
	{
		Application.LoadLevel(10);
	}	
	
	public void level5scene3()
	{
		Application.LoadLevel(11);
	}
	
	

	public void level2scene4()
	{
		Application.LoadLevel(13);
	}	
	
	public void level3scene4()
	{
		Application.LoadLevel(14);
	}
	
	public void level4scene4()
	{
		Application.LoadLevel(15);
	}	
	
	public void level5scene4()
	{
		Application.LoadLevel(16);
	}
	
	
	
	
	public void level2scene7()
	{
		Application.LoadLevel(18);
	}	
	
	public void level3scene7()
	{
		Application.LoadLevel(19);
	}
	
	public void level4scene7()
	{
		Application.LoadLevel(20);
	}	
	
	public void level5scene7()
	{
		Application.LoadLevel(21);
	}
	
	
	public void level2scene8()
	{
		Application.LoadLevel(23);
	}	
	
	public void level3scene8()
	{
		Application.LoadLevel(24);
	}
	
	public void level4scene8()
	{
		Application.LoadLevel(25);
	}	
	
	public void level5scene8()
	{
		Application.LoadLevel(26);
	}
	
}
