/*
 * At Start, turns off collision between the log bridge and each listed terrain collider. When the
 * player hits the bridge in the Jump state, a landing sound plays, followed by a splash 0.1
 * seconds later. Every frame the bridge's local x and z are pinned to 0, so it can only move
 * vertically.
 */
using UnityEngine;
/// <summary>
/// 独木桥跌落水声
/// </summary>
public class Bridge_Water : MonoBehaviour
{
    public GameObject bridge;
    public Collider2D[] terrainC;

    void Start()
    {
        for (int i = 0; i < terrainC.Length; i++)
        {
            Physics2D.IgnoreCollision(bridge.collider2D, terrainC[i]);
        }
        Collider2DEvent.Get(bridge).Event_ColliderEnter2D += (go, other) =>
        {
            // The collider must belong to an object that has T_RexControl.
            if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<T_RexControl>()._playerState == T_RexControl.PlayerState.Jump)
            {
                // The int overload of Random.Range excludes its maximum, so the suffix is 1 or 2.
                App.MgrAudio.Play("dinosaur_land_" + Random.Range(1, 3), false, 1f, 1f);
                App.MgrTool.YieldMethod(0.1f, () =>
                {
                    App.MgrAudio.Play("dinosaue_jump_water", false, 1f, 1f);
                });

            }
        };
    }

    void Update()
    {
        bridge.transform.localPosition = new Vector3(0, bridge.transform.localPosition.y, 0);
    }
}
