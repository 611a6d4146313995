using UnityEngine;
/// <summary>
/// Rocker bar, sways when the player passes through it.
/// </summary>
public class RockerBar : MonoBehaviour {

	public GameObject m_bar;
	int num ;
	float t;
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerExit2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player")
			{
				if(num <= 0)
				{
					t = 0.1f;
					num++;
				}else
				{
					t = 0.2f;
				}
				if(other.rigidbody2D.velocity.x >= 1f)
				{
					TweenRotation.Begin(m_bar,t,Quaternion.Euler(new Vector3(0,0,60)));
				}
				else
				{
					TweenRotation.Begin(m_bar,t,Quaternion.Euler(new Vector3(0,0,120)));

				}
			}
		};
	}

}
