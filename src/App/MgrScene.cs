using UnityEngine;

/// <summary>
/// Base of the scene scripts. When the scene starts it is locked while the
/// full version is not owned, and unlocked when it is.
/// </summary>
public class MgrScene : MonoBehaviour {

	void Awake ()
	{
		App.MgrUnlock.scene = this;
		if(App.MgrUnlock.IsUnlocked)
		{
			Unlock();
		}
		else
		{
			Lock();
		}
	}

	public virtual void Lock ()
	{
	}

	public virtual void Unlock ()
	{
	}
}
