/*
 * The switch starts the CageOpen coroutine, which pans the camera to the cage and opens six door
 * pieces. It then has the first two dinosaurs howl and every dinosaur escape. Finally it pans
 * back, hides the dinosaurs, restores camera following and notifies the switch. door needs six
 * entries, and _dinosaurAI needs at least two.
 */
using UnityEngine;
using System.Collections;
public class Cage_LightBlue : MonoBehaviour
{
    public Switch_RockerBar _barSwitch;
    public GameObject[] door;         //包含5个关门&1个铁门
    GameObject m_Camera;
    Vector3 cameraPosition;
    public float cameraMoveDis = 15f;

    public DinosaurAI[] _dinosaurAI;

    void Start()
    {
        // Cached here, so CageOpen works only after Start has run.
        m_Camera = Camera.main.gameObject;
    }

    public IEnumerator CageOpen()
    {
        // The switch's stored camera position is both the pan origin and the return point.
        cameraPosition = _barSwitch.cameraPosition;
        m_Camera.GetComponent<FollowTarget>().isFollow = false;
        // Example: with cameraMoveDis 15, the camera moves 15 units right of that point over 1.5
        // seconds, and the 2-second wait lets it arrive.
        TweenPosition.Begin(m_Camera, 1.5f, cameraPosition + new Vector3(cameraMoveDis, 0, 0));
        yield return new WaitForSeconds(2f);
        TweenRotation.Begin(door[0], 1f, Quaternion.Euler(0, 0, 80));
        TweenRotation.Begin(door[1], 1f, Quaternion.Euler(0, 0, 70));
        TweenScale.Begin(door[2], 1f, Vector3.one);
        TweenRotation.Begin(door[3], 1f, Quaternion.Euler(0, 0, -70));
        TweenRotation.Begin(door[4], 1f, Quaternion.Euler(0, 0, -80));
        yield return new WaitForSeconds(0.2f);
        // The iron door slides down to (0, -1) shortly after the outer doors start opening.
        TweenPosition.Begin(door[5], 0.7f, new Vector2(0, -1f));
        _dinosaurAI[0].HappyHowl();
        yield return new WaitForSeconds(0.5f);
        _dinosaurAI[1].HappyHowl();
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < _dinosaurAI.Length; i++)
        {
            _dinosaurAI[i].Escape();
        }
        yield return new WaitForSeconds(3f);
        TweenPosition.Begin(m_Camera, 1.5f, cameraPosition);
        yield return new WaitForSeconds(1.5f);
        // Hidden only after the camera has panned back.
        for (int i = 0; i < _dinosaurAI.Length; i++)
        {
            _dinosaurAI[i].gameObject.SetActive(false);
        }
        m_Camera.GetComponent<FollowTarget>().isFollow = true;
        _barSwitch.PlayerSystemFinish();
    }
}
