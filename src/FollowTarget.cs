using UnityEngine;

/// <summary>
/// Keeps this object at the target position plus a fixed offset, with no smoothing or rotation.
/// </summary>
public class FollowTarget : MonoBehaviour
{
	public Transform target;
	public Vector3 offset = new Vector3(0f, 7.5f, 0f);	
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the follower does not lag a frame.
	/// </summary>
	void LateUpdate()
	{			
		// Move the camera to the position of the target+offset position
		transform.position = target.position + offset;
	}
}
