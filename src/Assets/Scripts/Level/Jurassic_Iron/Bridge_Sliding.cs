/*
 * Slides a bridge between two ends, carrying the player. Entering the trigger on the far side from
 * where the bridge is flips the state and parents the player to the bridge. The player is put in
 * system-controlled idle, and the bridge's position tween is played forward to go right or in
 * reverse to go left, with a looping sound. After moveTime seconds the loop stops, an end sound
 * plays, the player is unparented and control is returned.
 */
using UnityEngine;
/// <summary>
/// 搭建滑动桥管理脚本
/// </summary>
public class Bridge_Sliding : MonoBehaviour
{
    enum BridgePlace
    {
        Left = 0,
        Right = 1
    }
    /// <summary>
    /// Starts Left, so only rightTrigger can act first.
    /// </summary>
    BridgePlace _bridgePlace = BridgePlace.Left;

    public GameObject m_Bridge;
    public GameObject leftTrigger;
    public GameObject rightTrigger;
    T_RexControl _tRC;

    //桥移动的时间
    public float moveTime = 3.5f;

    void Start()
    {
        Collider2DEvent.Get(rightTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            // The state flips immediately, so a second entry during the slide is ignored.
            if (other.tag == "Player" && _bridgePlace == BridgePlace.Left)
            {
                _bridgePlace = BridgePlace.Right;
                other.transform.parent = m_Bridge.transform;
                _tRC = other.GetComponent<T_RexControl>();
                _tRC._controlMode = T_RexControl.ControlMode.SystemControl;
                _tRC.ChangeIdleState();
                App.MgrAudio.Play("machine-move-loop", true, 0.6f, 0.9f);
                m_Bridge.GetComponent<TweenPosition>().PlayForward();
                // The release uses moveTime (3.5 seconds by default) whatever the tween's own
                // length is.
                App.MgrTool.YieldMethod(moveTime, () =>
                {
                    App.MgrAudio.Stop("machine-move-loop");
                    App.MgrAudio.Play("machine-move-end", false, 1f, 1f);
                    other.transform.parent = null;
                    _tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
                });
            }
        };

        Collider2DEvent.Get(leftTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            // Mirror of the right-side handler: reverse tween back to the left end.
            if (other.tag == "Player" && _bridgePlace == BridgePlace.Right)
            {
                _bridgePlace = BridgePlace.Left;
                other.transform.parent = m_Bridge.transform;
                _tRC = other.GetComponent<T_RexControl>();
                _tRC._controlMode = T_RexControl.ControlMode.SystemControl;
                _tRC.ChangeIdleState();
                App.MgrAudio.Play("machine-move-loop", true, 0.6f, 0.9f);
                m_Bridge.GetComponent<TweenPosition>().PlayReverse();
                App.MgrTool.YieldMethod(moveTime, () =>
                {
                    App.MgrAudio.Stop("machine-move-loop");
                    App.MgrAudio.Play("machine-move-end", false, 1f, 1f);
                    other.transform.parent = null;
                    _tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
                });
            }
        };
    }
}
