using UnityEngine;

/// <summary>
/// E-XP scene script. After 3 seconds, unless the scene is free,
/// checks the unlock and gives the player control once unlocked.
/// </summary>
public class MS_EXP : MgrScene {

	public bool isFree;
	T_RexControl _t_RexControl;
	// Use this for initialization
	void Start () {
		_t_RexControl = GameObject.Find("T-Rex").GetComponent<T_RexControl>();
		App.MgrTool.YieldMethod(3f,delegate() {
			if(isFree)
			{
				return;
			}
			// When CheckUnlock returns false, the T-Rex loses control and idles; the callback sets
			// player control.
			if(!App.MgrUnlock.CheckUnlock(delegate() {
				_t_RexControl._controlMode = T_RexControl.ControlMode.PlayerControl;
			}))
			{
				_t_RexControl._controlMode = T_RexControl.ControlMode.LoseControl;
				_t_RexControl.ChangeIdleState();
			}
		});
	}
}
