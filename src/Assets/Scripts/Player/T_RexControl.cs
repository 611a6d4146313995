using UnityEngine;
using Spine.Unity;
using System.Collections;
/// <summary>
/// The young T-Rex. Under PlayerControl it runs the way the pointer is held
/// (right or left half of the screen); under SystemControl it does what the
/// level objects set; under LoseControl it ignores the player.
/// </summary>
public class T_RexControl : MonoBehaviour
{
    public enum ControlMode
    {
        PlayerControl = 0,
        SystemControl = 1,
        LoseControl = 2
    }

    public enum MoveDirection
    {
        Left = 0,
        Right = 1
    }

    public enum MoveMode
    {
        Run = 0,
        Back = 1
    }

    public enum PlayerState
    {
        Idle = 0,
        Moving = 1,
        Jump = 2,
        Eat = 3,
        OpenSwitch = 4
    }

    public ControlMode _controlMode = ControlMode.PlayerControl;
    public MoveDirection _moveDirection = MoveDirection.Right;
    public MoveMode _moveMode = MoveMode.Run;
    public PlayerState _playerState = PlayerState.Idle;
    public SkeletonAnimation _sA;

    //Run and back speeds: one fixed step stays shorter than the 0.1 band where the meat and the switches stop it
    public float runSpeed = 4f;
    public float backSpeed = 2f;

    Vector2 jumpVelocity;
    PlayerState animState;
    MoveMode animMode;

    void Start()
    {
        animState = _playerState;
        animMode = _moveMode;
        _sA.AnimationName = "huxi";
    }

    void Update()
    {
        if (_controlMode != ControlMode.PlayerControl || _playerState == PlayerState.Jump)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            _moveDirection = Input.mousePosition.x >= Screen.width / 2f ? MoveDirection.Right : MoveDirection.Left;
            _moveMode = MoveMode.Run;
            _playerState = PlayerState.Moving;
        }
        else
        {
            _playerState = PlayerState.Idle;
        }
    }

    void FixedUpdate()
    {
        float d = _moveDirection == MoveDirection.Right ? 1f : -1f;
        switch (_playerState)
        {
            case PlayerState.Moving:
                if (_moveMode == MoveMode.Run)
                {
                    transform.localScale = new Vector3(d, 1, 1);
                    rigidbody2D.velocity = new Vector2(d * runSpeed, rigidbody2D.velocity.y);
                }
                else
                {
                    rigidbody2D.velocity = new Vector2(d * backSpeed, rigidbody2D.velocity.y);
                }
                break;
            case PlayerState.Jump:
                rigidbody2D.velocity = jumpVelocity;
                break;
            default:
                rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
                break;
        }
        Animate();
    }

    //The animation follows the state; eating and the switch are animated by their callers
    void Animate()
    {
        if (animState == _playerState && animMode == _moveMode)
        {
            return;
        }
        animState = _playerState;
        animMode = _moveMode;
        switch (_playerState)
        {
            case PlayerState.Idle:
                _sA.AnimationName = "huxi";
                break;
            case PlayerState.Moving:
                _sA.AnimationName = _moveMode == MoveMode.Run ? "pao" : "daotui";
                break;
            case PlayerState.Jump:
                _sA.AnimationName = "tiao";
                break;
        }
    }

    public void ChangeIdleState()
    {
        _playerState = PlayerState.Idle;
        Animate();
    }

    public IEnumerator PlayerJump(Vector2 velocity, float time)
    {
        PlayerState state = _playerState;
        jumpVelocity = velocity;
        _playerState = PlayerState.Jump;
        yield return new WaitForSeconds(time);
        _playerState = state;
    }

    //Head-butt into the dirt
    public void PlayerKnock()
    {
        StartCoroutine(Knock());
    }

    IEnumerator Knock()
    {
        _controlMode = ControlMode.SystemControl;
        ChangeIdleState();
        _sA.AnimationName = "zhuangji";
        App.MgrAudio.MultPlay("dinosaur_knock", 1f, 1f);
        yield return new WaitForSeconds(1f);
        _sA.AnimationName = "huxi";
        _controlMode = ControlMode.PlayerControl;
    }

    //Victory howl; the control mode is left to the callers
    public void PlayerOverHowl()
    {
        StartCoroutine(OverHowl());
    }

    IEnumerator OverHowl()
    {
        ChangeIdleState();
        _sA.AnimationName = "houjiao";
        App.MgrAudio.Play("tyrannosaurus_roar_1", false, 1f, 1f);
        yield return new WaitForSeconds(2f);
        if (_playerState == PlayerState.Idle)
        {
            _sA.AnimationName = "huxi";
        }
    }

    //Runs right on its own
    public void PlayerSystemRun()
    {
        _controlMode = ControlMode.SystemControl;
        _moveDirection = MoveDirection.Right;
        _moveMode = MoveMode.Run;
        _playerState = PlayerState.Moving;
    }
}
