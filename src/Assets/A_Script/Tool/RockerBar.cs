/*
 * Swings m_bar when the player leaves the trigger: to 60 degrees if moving right at 1 or faster,
 * otherwise to 120. The swing takes 0.1 seconds on the first pass and 0.2 seconds after that.
 */
using UnityEngine;
/// <summary>
/// Rocker bar, sways when the player passes through it.
/// </summary>
public class RockerBar : MonoBehaviour {

	public GameObject m_bar;
	int passCount ;
	float duration;
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerExit2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player")
			{
				if(passCount <= 0)
				{
					duration = 0.1f;
					passCount++;
				}else
				{
					duration = 0.2f;
				}
				if(other.rigidbody2D.velocity.x >= 1f)
				{
					TweenRotation.Begin(m_bar,duration,Quaternion.Euler(new Vector3(0,0,60)));
				}
				else
				{
					TweenRotation.Begin(m_bar,duration,Quaternion.Euler(new Vector3(0,0,120)));

				}
			}
		};
	}

}
