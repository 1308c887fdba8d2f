// Stand-in for the NGUI interface kit, not NGUI itself: panels and widgets hold their alpha, text and
// sprite name, and a tween jumps at once to its end and then calls onFinished. Only what src/, the
// example and the tests call.
using UnityEngine;

public class UIRect : MonoBehaviour {
	public float alpha = 1f;
}

public class UIPanel : UIRect {
}

public class UIWidget : UIRect {
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
}

public abstract class UITweener : MonoBehaviour {
	/// <summary>
	/// NGUI's tween-finished event, set by the scene.
	/// </summary>
	public System.Action onFinished;

	public void PlayForward () {
		Play (true);
	}

	public void PlayReverse () {
		Play (false);
	}

	public void ResetToBeginning () {
		Sample (false);
	}

	void Play (bool forward) {
		enabled = true;
		Sample (forward);
		if (onFinished != null) {
			onFinished ();
		}
	}

	protected abstract void Sample (bool atEnd);
}

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void Sample (bool atEnd) {
		GetComponent<UIRect> ().alpha = atEnd ? to : from;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample (bool atEnd) {
		transform.position = atEnd ? to : from;
	}
}
