using UnityEngine;

public class Fireworks : MonoBehaviour {

	// Use this for initialization
	public ParticleSystem _particle;
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerEnter2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player")
			{
				int r = Random.Range(1,4);
				App.MgrAudio.MultPlay("fireworks_" + r, 1f, 1f);
				_particle.Play(true);
			}
		};
	}
}
