/*
 * Relays its object's OnBecameVisible and OnBecameInvisible messages to two parameterless
 * delegates; Get reuses the instance already on the object or adds one, so listeners share it.
 */
using UnityEngine;

/// <summary>
/// Hands an object's visibility messages on to its listeners.
/// </summary>
public class VisibleEvent : MonoBehaviour {

	public delegate void VoidDelegate ();

	public VoidDelegate Event_BecameVisible;
	public VoidDelegate Event_BecameInvisible;

	public static VisibleEvent Get (GameObject go)
	{
		VisibleEvent e = go.GetComponent<VisibleEvent>();
		if(e == null)
		{
			e = go.AddComponent<VisibleEvent>();
		}
		return e;
	}

	void OnBecameVisible ()
	{
		if(Event_BecameVisible != null) Event_BecameVisible();
	}

	void OnBecameInvisible ()
	{
		if(Event_BecameInvisible != null) Event_BecameInvisible();
	}
}
