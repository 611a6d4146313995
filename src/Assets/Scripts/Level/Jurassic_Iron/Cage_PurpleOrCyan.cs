/*
 * CageDown pans the camera and lowers the cage, stretching the rope if one is set. It makes the
 * dinosaur howl, then lets the door fall under physics with a push and spin, and makes the
 * dinosaur escape. Afterwards it pans back, destroys the dinosaur, makes the T-Rex howl and
 * notifies the switch 2 seconds later.
 */
using UnityEngine;
using System.Collections;
public class Cage_PurpleOrCyan : MonoBehaviour
{
    public Switch_RockerBar _barSwitch;
    public GameObject cage;             //笼子
    public GameObject rope;             //绳子

    public GameObject door;             //门

    GameObject m_Camera;
    Vector3 cameraPosition;

    public DinosaurAI _dinosaurAI;

    public float cageDownDis = -1.95f;
    public float cameraMoveDis = 15f;

    void Start()
    {
        m_Camera = Camera.main.gameObject;
    }

    public IEnumerator CageDown()
    {
        cameraPosition = _barSwitch.cameraPosition;
        m_Camera.GetComponent<FollowTarget>().isFollow = false;
        TweenPosition.Begin(m_Camera, 1.5f, cameraPosition + new Vector3(cameraMoveDis, 0, 0));
        yield return new WaitForSeconds(1.7f);
        // The rope is optional; with no rope, only the cage moves.
        if (rope != null)
        {
            TweenScale.Begin(rope, 2f, new Vector2(1, 7.5f));
        }
        // Keeps the cage's x and moves its y to cageDownDis (-1.95 by default) over 2 seconds.
        TweenPosition.Begin(cage, 2, new Vector2(cage.transform.localPosition.x, cageDownDis));
        App.MgrAudio.Play("metal_door_open", false, 1f, 1);
        yield return new WaitForSeconds(0.3f);
        _dinosaurAI.HappyHowl();
        yield return new WaitForSeconds(1.8f);
        // Turning off kinematic lets physics take over, and the push and torque make the door tip
        // over.
        door.rigidbody2D.isKinematic = false;
        door.rigidbody2D.AddRelativeForce(Vector3.right * 2);
        door.rigidbody2D.AddTorque(-1f);
        yield return new WaitForSeconds(0.7f);
        _dinosaurAI.Escape();
        yield return new WaitForSeconds(2.5f);
        TweenPosition.Begin(m_Camera, 1.5f, cameraPosition);
        yield return new WaitForSeconds(1.5f);
        // The dinosaur is destroyed, not just deactivated as in the light blue cage.
        Destroy(_dinosaurAI.gameObject);
        m_Camera.GetComponent<FollowTarget>().isFollow = true;
        // Looks up an object named "T-Rex", so one must exist in the scene.
        GameObject.Find("T-Rex").GetComponent<T_RexControl>().PlayerOverHowl();
        yield return new WaitForSeconds(2f);
        _barSwitch.PlayerSystemFinish();
    }
}
