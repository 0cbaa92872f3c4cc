using UnityEngine;

/// <summary>
/// Turns toward the target and moves to it at a steady speed per second, stopping exactly on it
/// without overshoot.
/// </summary>
public class MoveToTarget : MonoBehaviour {

	public Transform targetToMove;
	public float speed = 1.8f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	//Approach method
	void Update () {
		//Store the zooming speed
		float targetSpeed = speed * Time.deltaTime;

		transform.LookAt(targetToMove);
		
		//Approach the target  
		transform.position = Vector3.MoveTowards(transform.position,targetToMove.position,targetSpeed);
	}

}
