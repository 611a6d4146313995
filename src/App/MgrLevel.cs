using UnityEngine;

public enum LoadType {
	LoadingCacheStreamFadeAsync
}

/// <summary>
/// Level manager: loads the named level asynchronously after a delay.
/// </summary>
public class MgrLevel : MonoBehaviour {

	public void Load (string level, float delay, LoadType type)
	{
		App.MgrTool.YieldMethod(delay,delegate() {
			Application.LoadLevelAsync(level);
		});
	}
}
