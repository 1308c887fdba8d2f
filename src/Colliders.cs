using UnityEngine;

public class Colliders : MonoBehaviour {

	public UIPanel gameover;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "gari") {
			// Only a gari-tagged collider ends the game; other hits are ignored.
			General.gameover = true;
		}
		
	}
}
