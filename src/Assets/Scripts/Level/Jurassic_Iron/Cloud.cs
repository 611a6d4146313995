/// <summary>
/// 云移动脚本
/// </summary>
using UnityEngine;
public class Cloud : MonoBehaviour
{
    public enum MoveDirection
    {
        Left = 0,
        Right = 1
    }
    /// <summary>
    /// Sets the drift direction and which edge the cloud wraps from.
    /// </summary>
    public MoveDirection _moveDirection = MoveDirection.Left;

    public int leftPositionX = -20;
    public int rightPositionX = 20;
    public float speed = 0.3f;

    void Update()
    {
        // Moving left, a cloud at or past leftPositionX jumps to rightPositionX, and moving right
        // the reverse happens, in world coordinates.
        if (_moveDirection == MoveDirection.Left)
        {
            if (transform.position.x <= leftPositionX)
            {
                // The cloud does not move on the frame it wraps.
                transform.position = new Vector3(rightPositionX, transform.position.y, transform.position.z);
            }
            else
            {
                // Example: at speed 0.3 across the default 40-unit span, one crossing takes about
                // 133 seconds.
                transform.position += new Vector3(-Time.deltaTime * speed, 0, 0);
            }
        }
        else
        {
            if (transform.position.x >= rightPositionX)
            {
                transform.position = new Vector3(leftPositionX, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position += new Vector3(Time.deltaTime * speed, 0, 0);
            }
        }
    }
}
