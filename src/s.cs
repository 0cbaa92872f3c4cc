using UnityEngine;

/// <summary>
/// Restarts the attached AudioSource every frame, so the clip keeps restarting from its beginning.
/// </summary>
public class s : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.audio.Play();
	}
}
