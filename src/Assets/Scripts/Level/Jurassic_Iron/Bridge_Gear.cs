/// <summary>
/// 齿轮桥管理脚本
/// </summary>
using UnityEngine;
using System.Collections;
public class Bridge_Gear : MonoBehaviour
{
    /// <summary>
    /// Whether the bridge is raised. Both handlers check and flip it, so each raise or lower runs
    /// once until the opposite event fires.
    /// </summary>
    enum BridgeState
    {
        Down = 0,
        Up = 1
    }

    BridgeState _bridgeState = BridgeState.Down;

    enum GearRotate
    {
        CW = 0,
        CCW = 1,
        Stop = 2
    }
    /// <summary>
    /// Update reads this direction every frame while isRotation is true; Stop maps to
    /// GearRotation(0), a zero-degree turn.
    /// </summary>
    GearRotate _gearRotate = GearRotate.Stop;

    public GameObject bigGear;      //大齿轮
    public GameObject smallGear;    //左侧小齿轮
    public GameObject smallGearb;    //右侧小齿轮

    public GameObject bridge;        //桥
    public GameObject rope;          //绳子

    public GameObject leftTrigger;      //左检测
    public GameObject rightTrigger;     //右检测
    /// <summary>
    /// Set by PlayerState, so that the same component gets control back after the wait.
    /// </summary>
    T_RexControl _tRC;
    private bool isRotation = false;      //是否开始旋转

    void Start()
    {
        // Entering the right trigger while the bridge is down raises it with the player parented
        // to it and spins the gears clockwise. It also starts PlayerState, which ends the ride and
        // the spin 4 seconds later.
        Collider2DEvent.Get(rightTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player" && _bridgeState == BridgeState.Down)
            {
                _bridgeState = BridgeState.Up;  //桥状态
                // Parenting makes the player move with the bridge's position tween until
                // PlayerState clears the parent.
                other.transform.parent = bridge.transform;
                //桥上升
                bridge.GetComponent<TweenPosition>().PlayForward();
                //绳子放大
                rope.GetComponent<TweenScale>().PlayForward();
                //玩家状态
                StartCoroutine(PlayerState(other.gameObject));
                //齿轮状态
                _gearRotate = GearRotate.CW;    //顺时针
                isRotation = true;              //开始旋转
                //循环音乐
                App.MgrAudio.Play("small_gear_loop", false);
                //左触发器开启
                leftTrigger.collider2D.enabled = true;
            }
        };

        // Lowering listens for the player leaving the bridge's own collider, not the left trigger.
        // The player is neither parented nor taken out of control here, and the gears turn
        // counter-clockwise.
        Collider2DEvent.Get(bridge).Event_TriggerExit2D += (go, other) =>
        {
            if (other.tag == "Player" && _bridgeState == BridgeState.Up)
            {
                _bridgeState = BridgeState.Down;
                //桥下降
                bridge.GetComponent<TweenPosition>().PlayReverse();
                //绳子复原
                rope.GetComponent<TweenScale>().PlayReverse();
                //齿轮状态
                _gearRotate = GearRotate.CCW;  //逆时针
                isRotation = true;             //开始旋转
                //循环音乐
                App.MgrAudio.Play("small_gear_loop", false);
                //左触发器关闭
                leftTrigger.collider2D.enabled = false;
                //停止旋转
                App.MgrTool.YieldMethod(4f, () =>
                {
                    //关闭音乐
                    App.MgrAudio.Stop("small_gear_loop");
                    // Stops the counter-clockwise spin 4 seconds after the player leaves the
                    // bridge.
                    _gearRotate = GearRotate.Stop;
                    isRotation = false;
                });
            }
        };

    }

    /// <summary>
    /// Holds the player in system control in the idle state for 4 seconds. It then releases them
    /// from the bridge, stops the sound and gears and returns control.
    /// </summary>
    IEnumerator PlayerState(GameObject other)
    {
        _tRC = other.GetComponent<T_RexControl>();
        //玩家控制模式
        _tRC._controlMode = T_RexControl.ControlMode.SystemControl;
        //进入Idle状态
        _tRC.ChangeIdleState();
        yield return new WaitForSeconds(4f);
        //脱离桥
        other.transform.parent = null;
        //关闭音乐
        App.MgrAudio.Stop("small_gear_loop");
        _gearRotate = GearRotate.Stop;
        isRotation = false;
        //返还正常控制模式
        _tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
    }

    void Update()
    {
        // Nothing turns unless a trigger handler has set isRotation.
        if (isRotation)
        {
            switch (_gearRotate)
            {
                case GearRotate.CW:   //顺时针
                    GearRotation(1);
                    break;
                case GearRotate.CCW:  //逆时针
                    GearRotation(-1);
                    break;
                default:
                    GearRotation(0);
                    break;
            }
        }
    }

    //齿轮转动
    void GearRotation(int i)
    {
        // Per frame at i=1, the big gear turns 1 degree about z, the left small gear 2 degrees the
        // same way and the right small gear 2 degrees the opposite way (Vector3.back). The step is
        // per frame, so the speed follows the frame rate.
        bigGear.transform.Rotate(Vector3.forward * i);
        smallGear.transform.Rotate(Vector3.forward * 2f * i);
        smallGearb.transform.Rotate(Vector3.back * 2f * i);
    }
}
