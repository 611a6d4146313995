using UnityEngine;
/// <summary>
/// Bubble script, when young T-Rex player to eject the touch bubble, bubble
/// animation pop out, but also play sound.
/// </summary>
public class POP : MonoBehaviour {

	public GameObject pop;
	// Use this for initialization
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerEnter2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player" || other.tag == "PlayerHead" || other.tag == "PlayerBody")
			{
				// The collider is turned off first, so head and body entering together pop and
				// sound only once.
				gameObject.collider2D.enabled = false;
				pop.GetComponent<Animator>().enabled = true;
				App.MgrAudio.MultPlay("big_bubble_pop",1f,1f);
			}
		};
	}
}
