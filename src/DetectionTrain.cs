/*
 * Each frame casts a ray straight down in local space; when it hits anything not tagged
 * "trackTrain", time is frozen and the level is failed.
 */
using UnityEngine;

public class DetectionTrain : MonoBehaviour 
{
	public static bool  isGameOver = false;
	bool taskfail;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () 
	{
		isGameOver = false; 
		taskfail = true; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 down = transform.TransformDirection(Vector3.down);
		if (Physics.Raycast (transform.position, down, out hit, 777.5f)) 
		{

			Vector3 forward = transform.TransformDirection(Vector3.down) * 10;
			Debug.DrawRay(transform.position, forward, Color.green);
			
			// taskfail latches to false after the first failure, so Failed and the freeze run once
			// until Start resets it.
			if(taskfail == true)
			{
				if(hit.collider.tag != "trackTrain")
				{
					Debug.Log(hit.collider.gameObject.name);
					isGameOver = true;
					Time.timeScale = 0;
					GameObject.FindWithTag("GPC").GetComponent<GamePlayController>().Failed();
					taskfail = false;
					Debug.Log(taskfail);
				}
			}
			

		}
	}
}
