/*
 * Forwards the four 2D trigger and collision messages its object receives to delegate fields,
 * passing the object first so that one handler can serve several objects. Get returns the instance
 * already on the object or adds one, so all callers share one set of delegates. A message with no
 * listener is dropped.
 */
using UnityEngine;

/// <summary>
/// Hands the physics messages of an object on to its listeners.
/// </summary>
public class Collider2DEvent : MonoBehaviour {

	public delegate void TriggerDelegate (GameObject go, Collider2D other);
	public delegate void CollisionDelegate (GameObject go, Collision2D other);

	public TriggerDelegate Event_TriggerEnter2D;
	public TriggerDelegate Event_TriggerStay2D;
	public TriggerDelegate Event_TriggerExit2D;
	/// <summary>
	/// Only the enter event of a collision is handed on; stay and exit collisions are not
	/// forwarded.
	/// </summary>
	public CollisionDelegate Event_ColliderEnter2D;

	public static Collider2DEvent Get (GameObject go)
	{
		Collider2DEvent e = go.GetComponent<Collider2DEvent>();
		if(e == null)
		{
			e = go.AddComponent<Collider2DEvent>();
		}
		return e;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(Event_TriggerEnter2D != null) Event_TriggerEnter2D(gameObject,other);
	}

	void OnTriggerStay2D (Collider2D other)
	{
		if(Event_TriggerStay2D != null) Event_TriggerStay2D(gameObject,other);
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if(Event_TriggerExit2D != null) Event_TriggerExit2D(gameObject,other);
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		if(Event_ColliderEnter2D != null) Event_ColliderEnter2D(gameObject,other);
	}
}
