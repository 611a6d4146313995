using UnityEngine;

/// <summary>
/// Rolling stone, ignores the pit's collider and plays a sound
/// the first time it hits the object named "Di".
/// </summary>
public class RollStone : MonoBehaviour {

	public GameObject pit;
	bool haveVoice;
	void Start () {
		// The stone passes through the pit's collider. The sound plays only on its first hit on
		// Di.
		Physics2D.IgnoreCollision(gameObject.collider2D,pit.collider2D);
		Collider2DEvent.Get(gameObject).Event_ColliderEnter2D += delegate(GameObject go, Collision2D other) {
			if(other.gameObject.name == "Di" && !haveVoice)
			{
				App.MgrAudio.Play("rolling_stone_down",false,1f,1f);
				haveVoice = true;
			}
		};


	}

}
