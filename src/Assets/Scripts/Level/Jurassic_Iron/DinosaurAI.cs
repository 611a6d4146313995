/*
 * DinosaurAnimation holds the Spine animation names for one dinosaur. DinosaurAI plays random
 * idles every 4 seconds while it is visible, and pauses Spine updates while it is off-screen.
 * While the player is inside howlTrigger, it howls every 7 seconds instead, then goes back to
 * idling 2 seconds after the player leaves. The cage scripts call HappyHowl and then Escape.
 * Escape detaches the dinosaur and sets a velocity that FixedUpdate reapplies every physics step.
 * Pterosauria climbs in two speed phases, while the other kinds run right.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections;

//恐龙动画
[System.Serializable]
public class DinosaurAnimation
{
    public string idle_1;
    public string idle_2;
    public string idle_3;

    public string howl;
    public string run;
    public string runPrepare;
}

/// <summary>
/// 恐龙AI脚本
/// </summary>
public class DinosaurAI : MonoBehaviour
{
    public enum DinosaurKind
    {
        Protoceratops = 0,          //原角龙
        Pterosauria = 1,            //翼龙  
        Chasmosaurus = 2,           //开角龙
        Pachycephalosaurus = 3      //肿头龙
    }

    public SkeletonAnimation _sA;
    public DinosaurAnimation _dAnimation;
    public DinosaurKind _dinosaurKind = DinosaurKind.Protoceratops;
    /// <summary>
    /// Reapplied every FixedUpdate after Escape, so physics cannot change it.
    /// </summary>
    Vector2 dVelocity;
    bool isEscape;

    public GameObject howlTrigger;
    public GameObject m_Particle;
    /// <summary>
    /// Seconds between starting the howl animation and playing a random voice from howlVoice.
    /// </summary>
    public float howlDelay;
    public string[] howlVoice;
    bool howling;

    void Start()
    {
        //刷新效果
        VisibleEvent.Get(_sA.gameObject).Event_BecameVisible += () =>
        {
            _sA.enabled = true;
            // Starts the Idle repeat at once with a 4-second period, by method name.
            InvokeRepeating("Idle", 0, 4f);
        };
        VisibleEvent.Get(_sA.gameObject).Event_BecameInvisible += () =>
        {
            // Disabling the SkeletonAnimation stops its updates while the dinosaur is off-screen.
            _sA.enabled = false;
            CancelInvoke("Idle");
        };

        //嘶吼效果
        Collider2DEvent.Get(howlTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player")
            {
                CancelInvoke("Idle");
                // Howl replaces Idle immediately, then repeats every 7 seconds.
                InvokeRepeating("Howl", 0, 7f);
            }
        };

        Collider2DEvent.Get(howlTrigger).Event_TriggerExit2D += (go, other) =>
        {
            if (other.tag == "Player")
            {
                CancelInvoke("Howl");
                // Idle resumes 2 seconds after the player leaves.
                InvokeRepeating("Idle", 2f, 4f);
            }
        };
    }

    void FixedUpdate()
    {
        if (isEscape)
        {
            rigidbody2D.velocity = dVelocity;
        }
    }
    //Idle
    void Idle()
    {
        // The int Random.Range excludes 4, so one of the three cases runs.
        switch (Random.Range(1, 4))
        {
            case 1:
                // AddAnimation with delay 0 queues after the current track entry instead of
                // cutting it.
                _sA.state.AddAnimation(0, _dAnimation.idle_1, true, 0f);
                break;
            case 2:
                _sA.state.AddAnimation(0, _dAnimation.idle_2, false, 0f);
                _sA.state.AddAnimation(0, _dAnimation.idle_1, true, 0f);
                break;
            case 3:
                _sA.state.AddAnimation(0, _dAnimation.idle_3, false, 0f);
                _sA.state.AddAnimation(0, _dAnimation.idle_1, true, 0f);
                break;
        }
    }
    //嘶吼
    void Howl()
    {
        // SetAnimation cuts in at once, then idle_3 and a looping idle_1 are queued behind it.
        _sA.state.SetAnimation(0, _dAnimation.howl, false);
        App.MgrTool.YieldMethod(howlDelay, () =>
         {
             App.MgrAudio.RandomPlay(howlVoice, false);
         });
        _sA.state.AddAnimation(0, _dAnimation.idle_3, false, 0f);
        _sA.state.AddAnimation(0, _dAnimation.idle_1, true, 0f);
    }
    public void HappyHowl()
    {
        // Stops the random idles so they don't queue behind the howl.
        CancelInvoke("Idle");
        m_Particle.SetActive(true);
        App.MgrAudio.MultPlay("milestone_1", 1f, 1f);
        _sA.state.SetAnimation(0, _dAnimation.howl, false);
        App.MgrTool.YieldMethod(howlDelay, () =>
         {
             App.MgrAudio.RandomPlay(howlVoice, false);
         });
        _sA.state.AddAnimation(0, _dAnimation.idle_1, true, 0f);
    }

    //逃跑逻辑
    public void Escape()
    {
        _sA.loop = true;  //动画循环开启
        CancelInvoke("Idle");
        // Detaching keeps the former parent's movement and scale from affecting the run.
        gameObject.transform.parent = null;

        if (_dinosaurKind == DinosaurKind.Pterosauria)
        {
            _sA.AnimationName = _dAnimation.runPrepare;
            // The sign of localScale.x sets the direction. Example: at scale 1 the velocity is
            // (-3, 2), then (-5, 4) after 0.6 seconds. At scale -1 it is (3, 2), then (5, 4).
            dVelocity = new Vector2(-3f * gameObject.transform.localScale.x, 2f);
            //爬升
            App.MgrTool.YieldMethod(0.6f, () =>
            {
                _sA.AnimationName = _dAnimation.run;
                dVelocity = new Vector2(-5f * gameObject.transform.localScale.x, 4f);
                StartCoroutine(WingVoice());
            });
        }
        else
        {
            _sA.AnimationName = _dAnimation.run;
            // Ground kinds run 4 units per second to the right, and their vertical speed is frozen
            // at its value when Escape is called.
            dVelocity = new Vector2(4f, rigidbody2D.velocity.y);
        }
        isEscape = true;
    }
    /// <summary>
    /// 翼龙翅膀声
    /// </summary>
    /// <returns></returns>
    IEnumerator WingVoice()
    {
        // The wing loop plays for 3 seconds after the climb phase starts.
        App.MgrAudio.Play("petrosaurs_wing_loop", true, 1f, 0.9f);
        yield return new WaitForSeconds(3f);
        App.MgrAudio.Stop("petrosaurs_wing_loop");
    }
}
