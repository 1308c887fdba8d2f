/*
 * Hides the floating coin and time indicators once their tweens end, and rewinds those tweens so
 * they can play again.
 */
using UnityEngine;

public class PlusTweenFinishMethod : MonoBehaviour {

	public UISprite pluscoins;
	public UIPanel pluscoinspannel;
	
	public UISprite plustime;
	public UIPanel plustimepannel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Also disables both coin tweens, so they stay still until something re-enables them.
	/// </summary>
	public void ontweenfinishedcoins()
	{
		pluscoinspannel.alpha=0.0f;
		pluscoins.GetComponent<TweenAlpha> ().ResetToBeginning ();
		pluscoins.GetComponent<TweenPosition> ().ResetToBeginning ();
		
		pluscoins.GetComponent<TweenAlpha> ().enabled = false;
		pluscoins.GetComponent<TweenPosition> ().enabled = false;
	}

	/// <summary>
	/// Unlike the coin handler, this leaves both tweens enabled.
	/// </summary>
	public void ontweenfinishedtime()
	{
		plustimepannel.alpha = 0.0f;
		plustime.GetComponent<TweenAlpha> ().ResetToBeginning ();
		plustime.GetComponent<TweenPosition> ().ResetToBeginning ();
	}


}
