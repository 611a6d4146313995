/*
 * Lifts a metal bridge and later lowers it again. Entering upTrigger while the bridge is down
 * parents the player to it, puts them in system-controlled idle and tweens the bridge to (0,
 * positionY) over 2.5 seconds. It then releases the player after the same 2.5 seconds and
 * deactivates every jumpT object. Leaving downTrigger while the bridge is up tweens it back to
 * zero over 2.5 seconds and reactivates jumpT, without taking control of the player.
 */
using UnityEngine;
/// <summary>
/// 上下金属桥管理脚本
/// </summary>
public class Bridge_Metal : MonoBehaviour
{
    enum BridgePlace
    {
        Up = 0,
        Down = 1
    }
    /// <summary>
    /// Starts Down, so only upTrigger can act first.
    /// </summary>
    BridgePlace _bridgePlace = BridgePlace.Down;

    public GameObject m_Bridge;
    public GameObject upTrigger;
    public GameObject downTrigger;
    //桥上的Y坐标
    public float positionY;
    T_RexControl _tRC;

    /// <summary>
    /// Deactivated while the bridge is up and reactivated when it comes down.
    /// </summary>
    public GameObject[] jumpT;

    void Start()
    {
        Collider2DEvent.Get(upTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player" && _bridgePlace == BridgePlace.Down)
            {
                _bridgePlace = BridgePlace.Up;
                other.transform.parent = m_Bridge.transform;
                _tRC = other.GetComponent<T_RexControl>();
                _tRC._controlMode = T_RexControl.ControlMode.SystemControl;
                _tRC.ChangeIdleState();
                App.MgrAudio.Play("bridge_change", false, 1f, 0.7f);
                // Both the tween and the release delay below are 2.5 seconds, so the player is
                // freed when the lift ends.
                TweenPosition.Begin(m_Bridge, 2.5f, new Vector2(0, positionY));
                App.MgrTool.YieldMethod(2.5f, () =>
                        {
                            other.transform.parent = null;
                            _tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
                        });
                //禁用跳跃触发器
                for (int i = 0; i < jumpT.Length; i++)
                {
                    jumpT[i].SetActive(false);
                }
            }
        };

        Collider2DEvent.Get(downTrigger).Event_TriggerExit2D += (go, other) =>
        {
            if (other.tag == "Player" && _bridgePlace == BridgePlace.Up)
            {
                App.MgrAudio.Play("bridge_change", false, 1f, 0.7f);
                // Target zero puts the bridge back at x 0 and y 0.
                TweenPosition.Begin(m_Bridge, 2.5f, Vector2.zero);
                _bridgePlace = BridgePlace.Down;
                for (int i = 0; i < jumpT.Length; i++)
                {
                    jumpT[i].SetActive(true);
                }
            }
        };
    }
}
