using UnityEngine;

/// <summary>
/// Object follows the target with the deviation offset. When borderLimit
/// is true, the object will not exceed the border.
/// </summary>
public class FollowTarget : MonoBehaviour {

	public Transform target;
	public Vector2 deviation;
	public bool isFollow= true;
	public bool borderLimit;
	public Vector2 maxBorder;
	public Vector2 minBorder;
	
	// Update is called once per frame
	void LateUpdate () {
		// This runs in LateUpdate, so the target has already moved this frame and the follower
		// does not lag a frame behind.
		if(isFollow && target != null)
		{
			transform.position = new Vector3(target.position.x +deviation.x,
			                                 target.position.y +deviation.y,transform.position.z);
		}

		// Clamping applies even when not following, so x and y are kept inside the border
		// independently.
		if(borderLimit)
		{
			if(transform.position.x <= minBorder.x)
			{
				transform.position=new Vector3(minBorder.x,transform.position.y,transform.position.z);
			}else if(transform.position.x >= maxBorder.x)
			{
				transform.position=new Vector3(maxBorder.x,transform.position.y,transform.position.z);
			}
			
			if(transform.position.y >= maxBorder.y)
			{
				transform.position = new Vector3(transform.position.x , maxBorder.y ,transform.position.z);
			}else if(transform.position.y <= minBorder.y)
			{
				transform.position = new Vector3(transform.position.x , minBorder.y ,transform.position.z);
			}
		}
	}
}
