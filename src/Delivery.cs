/*
 * Runs a delivery stop. When a collider tagged "gariright" or "garileft" enters the trigger, the
 * truck is frozen, that side's camera and door animation start, and 30 coins and one delivery are
 * added. Update then waits out a five-second timer before it releases the truck, hides both
 * cameras, adds 5 to General.timer and plays the coin popup.
 */
using UnityEngine;

public class Delivery : MonoBehaviour {

	public GameObject rightdoor;
	public GameObject rightcamera;
	public GameObject leftdoor;
	public GameObject leftcamera;
	public bool collided;
	public float timer;
	/// <summary>
	/// Shared static total. Start loads it from the saved "Money" value, and ExtraCoins adds to it
	/// as well.
	/// </summary>
	public static int coins;
	public GameObject truck;
	public static int deliveries;
	public UIPanel coinspanel;
	public UISprite coinssprite;


	int count;


	// Use this for initialization
	void Start () {
		timer = 3.0f;
		coins = PlayerPrefs.GetInt("Money");	
		deliveries = 0;
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// This branch runs once per stop because collided is cleared at its end. With a timer of
		// 5, it fires after about five seconds of frames.
		if (collided) {
			if (timer >= 0) {
				timer -=  Time.deltaTime;
			}
			if (timer <= 0) {
				truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				rightcamera.SetActive(false);
				leftcamera.SetActive(false);

				// Clearing deliverypointinscene here marks this stop as used up in the shared
				// General state.
				General.timer += 5;
				General.deliverypointinscene = false;

				if(collided)
				{
					coinspanel.alpha = 1f;
					coinssprite.spriteName = "IceCreamGoldCoin";
					
					coinssprite.GetComponent<TweenAlpha>().PlayForward();
					coinssprite.GetComponent<TweenPosition>().PlayForward();

					collided = false;


				}

			}


		}

	}

	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "gariright") {

			timer = 5.0f;
			collided = true;
			truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			rightcamera.SetActive(true);
			rightdoor.animation.Play();
			coins+=30;
			deliveries++;

		}

		if (col.gameObject.tag == "garileft") {
			
			timer = 5.0f;
			collided = true;
			truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			leftcamera.SetActive(true);
			leftdoor.animation.Play();
			coins+=30;
			deliveries++;

		}
	


	}


}
