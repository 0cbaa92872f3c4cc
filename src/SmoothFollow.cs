/*
 * Camera follower. SetTarget picks selectedPlayer[TruckNo], sets distance and height for it, and
 * for indices other than 0 makes that object non-kinematic and turns on its steering. LateUpdate
 * then keeps the camera behind the target with damped yaw and height.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	public GameObject[] selectedPlayer; 
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start () {}

	public void SetTarget () {
		for(int i=0; i<selectedPlayer.Length; i++)
		{
			// If TruckNo matches no index, target and the other fields stay unchanged.
			if(i == PlayerPrefs.GetInt("TruckNo"))
			{
				target = selectedPlayer[i].transform ;
				if(i != 0){
					selectedPlayer[i].gameObject.rigidbody.isKinematic = false;
					Debug.Log("from smoothfollw");					
					distance = 5;
					height = 2;
					selectedPlayer[i].transform.GetComponent<Rotation> ().enabled = true;
					selectedPlayer[i].transform.Find("Sphere").gameObject.SetActive(true);
				}
				if(i == 0){
					distance = 8;
					height = 4;
				}
				
			}
		}

	}
	
	
	
	void LateUpdate () {
		if (!target)
			return;
		
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// The factor is damping times frame time; with rotationDamping 3 and a frame of 0.02 s,
		// the camera closes 6% of the yaw gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Places the camera distance units behind the target along the damped yaw, then replaces
		// its y with the damped height.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight , transform.position.z);
		transform.LookAt (target);
	}
}
