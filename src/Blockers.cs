using UnityEngine;

public class Blockers : MonoBehaviour {

	float timer;
	public UILabel label;
	// Use this for initialization
	void Start () {
			label.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (timer >= 0) {
			timer -=  Time.deltaTime;
		}
		if (timer <= 0) {
			label.enabled = false;		
		}

	}


	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "gari") {
			Debug.Log("Collision");
			// Shows the warning for two seconds; Update counts it down and hides the label.
			timer = 2.0f;
			label.enabled = true;	
		}
		
	}
}
