/*
 * Spins a coin pickup every frame. When the truck touches it, the coin popup tweens and the sound
 * play, 20 is added to Delivery.coins, and the pickup is destroyed after 0.1 seconds.
 */
using UnityEngine;

public class ExtraCoins : MonoBehaviour {
	public AudioSource sound;
	public GameObject coin;
	public UIPanel coinspanel;
	public UISprite coinssprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees per frame, so the spin speed follows the frame rate.
		coin.transform.Rotate (new Vector3 (0, 10, 0));

	}

	

	void OnTriggerEnter(Collider col)
	
	{
		
		if(col.gameObject.tag == "truck")
		{
			
			coinspanel.alpha = 1f;
			coinssprite.spriteName = "IceCreamGoldCoin2";

			coinssprite.GetComponent<TweenAlpha>().enabled = true;
			coinssprite.GetComponent<TweenPosition>().enabled = true;
			
			coinssprite.GetComponent<TweenAlpha>().PlayForward();
			coinssprite.GetComponent<TweenPosition>().PlayForward();
			
			sound.audio.Play();
			
			
			Destroy (gameObject,0.1f);
			Delivery.coins+=20;

		}
	}
}
