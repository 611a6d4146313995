/*
 * OpenDoor pans the camera right by cameraMoveDis and deactivates the blocking collider. It swings
 * both doors open with a sound, pans back and restores camera following. Finally it tells the
 * switch that the scripted sequence is done.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 橙色笼门管理
/// </summary>
public class Cage_Orange : MonoBehaviour
{
    public Switch_RockerBar _barSwitch;
    //门
    public GameObject m_LeftDoor;
    public GameObject m_RightDoor;

    /// <summary>
    /// Deactivated when the doors open, to clear the way.
    /// </summary>
    public GameObject m_Collder;
    //Camera
    GameObject m_Camera;
    Vector3 cameraPosition;
    public float cameraMoveDis = 8.5f;

    void Start()
    {
        m_Camera = Camera.main.gameObject;
    }

    //门打开
    public IEnumerator OpenDoor()
    {
        cameraPosition = _barSwitch.cameraPosition;
        m_Camera.GetComponent<FollowTarget>().isFollow = false;
        // The 1-second pan finishes within the 1.2-second wait that follows.
        TweenPosition.Begin(m_Camera, 1, cameraPosition + new Vector3(cameraMoveDis, 0, 0));
        yield return new WaitForSeconds(1.2f);
        m_Collder.SetActive(false);
        App.MgrAudio.Play("metal_door_open_2", false, 1f, 4);
        TweenRotation.Begin(m_LeftDoor, 0.6f, Quaternion.Euler(0, 0, -170f));
        // Target angles of -170 and -10 degrees swing the doors 160 degrees apart.
        TweenRotation.Begin(m_RightDoor, 0.6f, Quaternion.Euler(0, 0, -10f));
        yield return new WaitForSeconds(1f);
        TweenPosition.Begin(m_Camera, 1, cameraPosition);
        yield return new WaitForSeconds(1f);
        m_Camera.GetComponent<FollowTarget>().isFollow = true;
        _barSwitch.PlayerSystemFinish();
    }
}
