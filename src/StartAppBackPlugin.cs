using UnityEngine;
using StartApp;

/// <summary>
/// Handles the Android back key, letting the ad SDK consume it before the app quits.
/// </summary>
public class StartAppBackPlugin: MonoBehaviour{

	// Use this for initialization
	void Start () {
	
		StartApp.StartAppWrapper.loadAd ( ) ; 
	
	}
	
	// Update is called once per frame
	void Update () {
		// Quits only when the SDK reports it did not handle the back press, for example when no ad
		// was open to close.
		if ((Input.GetKeyUp(KeyCode.Escape))&&(!StartApp.StartAppWrapper.onBackPressed(gameObject.name)))
		{
			exit ();
		}
	
	}
	private void exit()
	{
		Application.Quit ();
	}
}
