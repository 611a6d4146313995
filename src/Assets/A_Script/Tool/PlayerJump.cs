using UnityEngine;

/// <summary>
/// Player jumped to a box to, young T-Rex via corresponding height.
/// </summary>
public class PlayerJump : MonoBehaviour {

	public enum JumpDirection
	{
		Left,
		Right
	}

	public JumpDirection _jumpDirection = JumpDirection.Right;

	public Vector2 velocity;
	public float time;

	// Use this for initialization
	void Start () {
		Collider2DEvent.Get(gameObject).Event_TriggerEnter2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player")
			{
				// It jumps only when moving in the jump direction faster than 1 unit/s. && binds
				// tighter than ||, so each direction pairs with its own speed test.
				if(_jumpDirection == JumpDirection.Right && other.rigidbody2D.velocity.x > 1f
				   || _jumpDirection == JumpDirection.Left && other.rigidbody2D.velocity.x < -1f)
				{
					StartCoroutine(other.transform.GetComponentInParent<T_RexControl>().PlayerJump(velocity,time));
				}
			}
		};
	}
}
