using UnityEngine;

/// <summary>
/// Scene control scripts, scene mapping role only.
/// </summary>
public class MS_SelectMap : MgrScene {
	public SelectMap _selectMap;

	public override void Lock ()
	{
		// The base lock state is set first, then the map flags and lock overlays.
		base.Lock ();
		_selectMap.MapLock(true);
	}

	public override void Unlock ()
	{
		base.Unlock ();
		_selectMap.MapLock(false);
	}
}
