/*
 * Opens a row of bridge segments once, when an object tagged PlayerHead enters m_Trigger. The
 * trigger's collider is turned off so the event cannot repeat, and the player's knock action
 * plays. OpenBridge then turns each segment in order to its own z angle from m_angle. m_angle
 * needs at least as many entries as m_bridge.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 三国桥管理脚本
/// </summary>
public class Bridge_Roll : MonoBehaviour
{
    public GameObject m_Trigger;
    public GameObject[] m_bridge;
    public int[] m_angle;

    void Start()
    {
        Collider2DEvent.Get(m_Trigger).Event_TriggerEnter2D += (go, other) =>
        {
            if (other.tag == "PlayerHead")
            {
                m_Trigger.collider2D.enabled = false;
                //T-Rex撞击泥土
                other.transform.GetComponentInParent<T_RexControl>().PlayerKnock();

                StartCoroutine(OpenBridge());
            }
        };
    }

    IEnumerator OpenBridge()
    {
        int i = 0;
        while (i < m_bridge.Length)
        {
            // Example: with three segments, the turns start at 0.5, 1.0 and 1.5 seconds, and each
            // turn lasts 0.5 seconds.
            yield return new WaitForSeconds(0.5f);
            App.MgrAudio.MultPlay("switch_plastic", 1f, 1f);
            TweenRotation.Begin(m_bridge[i], 0.5f, Quaternion.Euler(0, 0, m_angle[i]));
            i++;
        }
    }
}
