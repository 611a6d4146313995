/*
 * Runs two hanging ladders, a small one and a big one, as separate two-state lifts driven by
 * player trigger entries. For each ladder, the right trigger raises it only while it is down, and
 * the left trigger lowers it only while it is up. A move plays the ladder and rope tweens forward
 * or in reverse (the big ladder also moves its support point), starts a looping machine sound and
 * parents the player to the ladder. PlayerState then holds the player under system control for 3
 * seconds on the small ladder or 5 on the big one. After that it stops the loop, plays an end
 * sound, unparents the player and returns control. Both ladders use the same loop clip name and
 * share the _tRC field.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 大小吊梯管理脚本
/// </summary>
public class Bridge_Hang : MonoBehaviour
{
    //小吊梯状态
    enum SmallBridgeState
    {
        Down = 0,
        Up = 1
    }

    /// <summary>
    /// Starts Down, so only sRTrigger can act until the small ladder has been raised.
    /// </summary>
    SmallBridgeState _smallBridgeState = SmallBridgeState.Down;

    //大吊梯状态
    enum BigBridgeState
    {
        Down = 0,
        Up = 1
    }

    /// <summary>
    /// Starts Down, so only bRTrigger can act until the big ladder has been raised.
    /// </summary>
    BigBridgeState _bigBridgeState = BigBridgeState.Down;

    public GameObject smallBridge;      //小吊梯
    public GameObject smallRope;        //小吊绳

    public GameObject bigBridge;        //大吊梯
    public GameObject bigRope;          //大吊绳
    /// <summary>
    /// Moved by its own position tween, played in the same direction as the big ladder.
    /// </summary>
    public GameObject bigPoint;         //大吊梯的支撑点

    public GameObject sLTrigger;        //小梯左检测
    public GameObject sRTrigger;        //小梯右检测
    public GameObject bLTrigger;        //大梯左检测
    public GameObject bRTrigger;        //大梯右检测

    /// <summary>
    /// Overwritten by every PlayerState run, whichever ladder started it.
    /// </summary>
    T_RexControl _tRC;

    void Start()
    {
        //小梯右检测
        Collider2DEvent.Get(sRTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            // The state flips at once, so re-entering the trigger during the climb does nothing.
            if (other.tag == "Player" && _smallBridgeState == SmallBridgeState.Down)
            {
                _smallBridgeState = SmallBridgeState.Up;
                //上升
                smallBridge.GetComponent<TweenPosition>().PlayForward();
                //绳索伸长
                smallRope.GetComponent<TweenScale>().PlayForward();
                //开启音效
                App.MgrAudio.Play("machine-move-loop", true, 0.5f, 0.65f);
                // Parenting makes the player ride the ladder tween until PlayerState clears the
                // parent.
                other.transform.parent = smallBridge.transform;
                //玩家状态
                StartCoroutine(PlayerState(other.gameObject, 3));
            }
        };

        //小梯左检测
        Collider2DEvent.Get(sLTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player" && _smallBridgeState == SmallBridgeState.Up)
            {
                _smallBridgeState = SmallBridgeState.Down;
                //下降
                smallBridge.GetComponent<TweenPosition>().PlayReverse();
                //绳索缩短
                smallRope.GetComponent<TweenScale>().PlayReverse();
                //开启音效
                App.MgrAudio.Play("machine-move-loop", true, 0.5f, 0.65f);
                // The player is parented on the way down as well as on the way up.
                other.transform.parent = smallBridge.transform;
                //玩家状态
                StartCoroutine(PlayerState(other.gameObject, 3));
            }
        };

        //大梯右检测
        Collider2DEvent.Get(bRTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player" && _bigBridgeState == BigBridgeState.Down)
            {
                _bigBridgeState = BigBridgeState.Up;
                //上升
                bigBridge.GetComponent<TweenPosition>().PlayForward();
                //绳索伸长
                bigRope.GetComponent<TweenScale>().PlayForward();
                //支点移动
                bigPoint.GetComponent<TweenPosition>().PlayForward();
                //开启音效
                App.MgrAudio.Play("machine-move-loop", true, 0.5f, 0.7f);
                other.transform.parent = bigBridge.transform;
                //玩家状态
                StartCoroutine(PlayerState(other.gameObject, 5));
            }
        };

        //大梯左检测
        Collider2DEvent.Get(bLTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player" && _bigBridgeState == BigBridgeState.Up)
            {
                _bigBridgeState = BigBridgeState.Down;
                //下降
                bigBridge.GetComponent<TweenPosition>().PlayReverse();
                //绳索缩短
                bigRope.GetComponent<TweenScale>().PlayReverse();
                //支点移动
                bigPoint.GetComponent<TweenPosition>().PlayReverse();
                //开启音效
                App.MgrAudio.Play("machine-move-loop", true, 0.5f, 0.7f);
                other.transform.parent = bigBridge.transform;
                //玩家状态
                StartCoroutine(PlayerState(other.gameObject, 5));
            }
        };

    }

    //玩家与附体为一个整体
    IEnumerator PlayerState(GameObject other, int t)
    {
        // Example: the small ladder passes t=3, so the end sound plays and control returns 3
        // seconds after the trigger entry.
        _tRC = other.GetComponent<T_RexControl>();
        //玩家控制模式
        _tRC._controlMode = T_RexControl.ControlMode.SystemControl;
        //进入Idle状态
        _tRC.ChangeIdleState();
        yield return new WaitForSeconds(t);
        //关闭循环音乐
        App.MgrAudio.Stop("machine-move-loop");
        //播放结束音乐
        App.MgrAudio.Play("machine-move-end", false, 0.5f, 1f);
        other.transform.parent = null;
        //返还正常控制模式
        _tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
    }
}
