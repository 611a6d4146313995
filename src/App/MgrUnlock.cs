using UnityEngine;

/// <summary>
/// The full-version lock, checked with the app store.
/// </summary>
public class MgrUnlock : MonoBehaviour {

	public const string FullVersion = "full_version";

	[HideInInspector]
	public MgrScene scene;

	public bool IsUnlocked { get { return AppStore.IsOwned(FullVersion); } }

	/// <summary>
	/// True when the full version is owned. Otherwise asks the store to buy it
	/// and answers false; once bought, the scene is unlocked and onUnlock called.
	/// </summary>
	public bool CheckUnlock (System.Action onUnlock)
	{
		if(IsUnlocked)
		{
			return true;
		}
		AppStore.Buy(FullVersion,delegate(bool success) {
			if(success)
			{
				scene.Unlock();
				onUnlock();
			}
		});
		return false;
	}
}
