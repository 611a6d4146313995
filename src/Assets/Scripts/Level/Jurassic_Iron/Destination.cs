/// <summary>
/// 终点管理
/// </summary>
using UnityEngine;
public class Destination : MonoBehaviour
{

    public GameObject leftTrigger;
    public GameObject rightTrigger;
    /// <summary>
    /// Set by the left trigger and used by the right one, so the right handler relies on the left
    /// having fired first.
    /// </summary>
    T_RexControl _tRC;
    void Start()
    {
        App.MgrAudio.Play("156_loop15_funny-story_0025", true, 0.5f, 1f);
        // Entering the left trigger switches the player to system running and swaps the background
        // music.
        Collider2DEvent.Get(leftTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player")
            {
                _tRC = other.GetComponent<T_RexControl>();
                _tRC.PlayerSystemRun();
                App.MgrAudio.Stop("156_loop15_funny-story_0025");
                App.MgrAudio.Play("loop2_funny-story", true, 0.5f, 1f);
            }
        };

        Collider2DEvent.Get(rightTrigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "Player")
            {
                // Neither handler checks any state, so each Player entry repeats these steps.
                _tRC.PlayerOverHowl();
                App.MgrTool.YieldMethod(2.2f, () =>
                {
                    _tRC.PlayerSystemRun();
                });
                // The title scene loads 4.1 seconds after entry, after the 2.2-second run restart.
                App.MgrLevel.Load("Title", 4.1f, LoadType.LoadingCacheStreamFadeAsync);
            }
        };
    }
}
