using UnityEngine;

/// <summary>
/// The game's one persistent root: the object "App", made on first use and
/// kept across level loads, holding one of each manager.
/// </summary>
public static class App {

	static GameObject root;

	public static MgrAudio MgrAudio { get { return Get<MgrAudio>(); } }
	public static MgrTool MgrTool { get { return Get<MgrTool>(); } }
	public static MgrLevel MgrLevel { get { return Get<MgrLevel>(); } }
	public static MgrUnlock MgrUnlock { get { return Get<MgrUnlock>(); } }

	static T Get<T> () where T : Component, new()
	{
		if(root == null)
		{
			root = new GameObject("App");
			Object.DontDestroyOnLoad(root);
		}
		T mgr = root.GetComponent<T>();
		if(mgr == null)
		{
			mgr = root.AddComponent<T>();
		}
		return mgr;
	}
}
