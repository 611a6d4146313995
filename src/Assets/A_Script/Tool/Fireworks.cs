/*
 * Bursts the particle system and plays fireworks_1 to fireworks_3, picked by Random.Range(1,4),
 * whenever a Player-tagged collider enters the trigger.
 */
using UnityEngine;

public class Fireworks : MonoBehaviour {

	// Use this for initialization
	public ParticleSystem _particle;
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerEnter2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player")
			{
				App.MgrAudio.MultPlay("fireworks_" + Random.Range(1,4), 1f, 1f);
				_particle.Play(true);
			}
		};
	}
}
