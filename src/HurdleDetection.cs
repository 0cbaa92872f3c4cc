using UnityEngine;

/// <summary>
/// Fails the level when this body touches anything tagged "Stone".
/// </summary>
public class HurdleDetection : MonoBehaviour {

	public AudioClip collisionSound;
	public GamePlayController gpc;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		Debug.Log(col.gameObject.name);
		
		if(col.transform.tag == "Stone" ) 
		{
 			// Plays on this object's audio source; Failed then pauses time.
 			audio.PlayOneShot(collisionSound);	
			gpc.Failed();
		}
	}
}
