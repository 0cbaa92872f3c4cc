/*
 * When the "Player" object enters the trigger, its engine is stopped and silenced, playerTrain is
 * snapped to resetPos, and the level is won 1.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingTruck : MonoBehaviour 
{
	public GameObject resetPos;
	public GameObject playerTrain;
	public GamePlayController gpc;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		Debug.Log(col.gameObject.name + " in col");
		if(col.gameObject.tag == "Player")
		{
			Debug.Log(col.gameObject.name + " in if");
			col.transform.GetComponent<PlaneControl>().speed = 0;
			col.transform.GetComponent<PlaneControl>().enabled = false;
			col.transform.GetComponent<AudioSource>().enabled = false;
			// The snap moves playerTrain rather than col, so the trigger stops whichever Player
			// object entered but parks the train assigned in the inspector.
			playerTrain.transform.position = resetPos.transform.position;
			playerTrain.transform.rotation = resetPos.transform.rotation;
			StartCoroutine(WaitThenWin());
		}
	}
	
	IEnumerator WaitThenWin()
	{
		yield return new WaitForSeconds(1.2f);
		gpc.Win();
		yield return new WaitForSeconds(3.2f);
	}
}
