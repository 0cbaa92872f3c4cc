/*
 * Lowers the main camera's SmoothFollow height to 3 inside trigger volumes tagged innerCamera and
 * sets it to 4 on leaving; ground collisions are only logged.
 */
using UnityEngine;

public class SwsCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag ==  "ground" ){
			Debug.Log(col.gameObject.name);
			Debug.Log("col train");
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "innerCamera"){
			Debug.Log("in tunnel");
			GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().height = 3;
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "innerCamera"){
			Debug.Log("out tunnel");
			GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().height = 4;
		}
	}
}
