using UnityEngine;

/// <summary>
/// Star control script, starts animating when it becomes visible and
/// disappears with a sound when the player touches it.
/// </summary>
public class Star : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The animator starts only once the star is seen.
		VisibleEvent.Get(gameObject).Event_BecameVisible += delegate() {
			GetComponent<Animator>().enabled = true;
		};

		Collider2DEvent.Get(gameObject).Event_TriggerEnter2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "PlayerHead" || other.tag == "Player" || other.tag == "PlayerBody")
			{
				// The collider is turned off first so one touch plays the sound once. The star is
				// destroyed 1 s later.
				gameObject.collider2D.enabled = false;
				GetComponent<Animator>().Play("StarDisappear Animation");
				Destroy(gameObject,1f);
				App.MgrAudio.MultPlay("coin_magic",1f,1f);
			}
		};
	}
}
