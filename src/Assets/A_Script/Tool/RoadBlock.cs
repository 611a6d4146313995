using UnityEngine;

/// <summary>
/// Stone road block script, when the player touches the road block, it 
/// pops and the obstacle reacts. When the player touches it a second time, 
/// the road block is knocked away and hidden.
/// </summary>
public class RoadBlock : MonoBehaviour {

	int touchCount,direction;
	// Use this for initialization
	void Start () {
		Collider2DEvent.Get(gameObject).Event_ColliderEnter2D += delegate(GameObject go, Collision2D other) {
			if(other.gameObject.tag == "Player")
			{
				App.MgrAudio.MultPlay("bone_touch",1f,1f);

				// A speed between -1 and 1 keeps the last direction, 0 at first, which pushes
				// straight up.
				if(other.rigidbody.velocity.x > 1f)
				{
					direction = 1;
				}else if(other.rigidbody.velocity.x < -1f)
				{
					direction = -1;
				}

				// The first touch nudges the block. The second turns off its collider, knocks it
				// away and hides it after 3 s.
				if(touchCount == 0)
				{
					touchCount ++;
					rigidbody2D.AddRelativeForce(new Vector2(2 * direction ,3));
				}
				else 
				{
					gameObject.collider2D.enabled = false;
					rigidbody2D.AddRelativeForce(new Vector2(Random.Range(2 * direction,4 * direction),
					                                         Random.Range(2,4)));

					App.MgrTool.YieldMethod(3f,delegate() {
						gameObject.SetActive(false);
					});

				}
			}
		};
	}

}
