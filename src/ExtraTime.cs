/*
 * Spins a time pickup about Z every frame. When the truck enters it, the time popup tweens and the
 * sound play, 10 seconds are added to General.timer, and the pickup is destroyed half a second
 * later.
 */
using UnityEngine;

public class ExtraTime : MonoBehaviour {

	public AudioSource sound;
	public GameObject time;
	public UIPanel timepanel;
	public UISprite timesprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time.transform.Rotate (new Vector3 (0, 0, 10));
	}

	void OnTriggerEnter(Collider col)

	{
		
		if(col.gameObject.tag == "truck")
		{

			timepanel.alpha = 1f;
			timesprite.GetComponent<TweenAlpha>().PlayForward();
			timesprite.GetComponent<TweenPosition>().PlayForward();
			
			sound.audio.Play();

			
			Destroy (gameObject,0.5f);
			General.timer+=10.0f;
		}
	}
}
