/*
 * Parks a van at a sequence of spots. When "vanplayer" enters the trigger, it is frozen and
 * snapped to the reset point chosen by the saved "pod" index. After 1.2 seconds the controls are
 * hidden, and 3.2 seconds later the count is checked. Until every spot in tpark is filled, the
 * next spot is shown, "pod" advances and control returns. The last arrival resets the counters and
 * wins after 1.7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingInside : MonoBehaviour 
{
	public static int  spotIndex=0;
	public GamePlayController gpc;
	public GameObject[] tpark;
	public GameObject icecreamBoy;
	public GameObject[] resetPos;
	public GameObject gameControls;
	/// <summary>
	/// Like spotIndex, this is static, so it keeps its value across scene loads unless zeroed; the
	/// restart and main-menu buttons zero it.
	/// </summary>
	public static int  parkedCount;
	int  spotsMoved;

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
		if(col.gameObject.tag == "vanplayer")
		{
			GameObject.FindWithTag("vanplayer").GetComponent<Rigidbody>().isKinematic = true;
			// "pod" indexes resetPos, so resetPos needs at least as many entries as there are
			// spots; with pod 1 the van lands on resetPos[1].
			GameObject.FindWithTag("vanplayer").transform.localPosition = resetPos[PlayerPrefs.GetInt("pod")].transform.localPosition;
			GameObject.FindWithTag("vanplayer").transform.localRotation = resetPos[PlayerPrefs.GetInt("pod")].transform.localRotation;
			parkedCount++;
			Debug.Log("Parked, y is " + parkedCount);
			Debug.Log("Parked, x is " + spotIndex);
			StartCoroutine(WaitThenCheckParking());
		}
	}
	
	IEnumerator WaitThenCheckParking()
	{
		yield return new WaitForSeconds(1.2f);	
		SetEverything();
		yield return new WaitForSeconds(3.2f);
		CheckParking();
	}
	
	IEnumerator ResetThenWin()
	{
		
		PlayerPrefs.SetInt("y", 0);
		parkedCount = 0;
		spotIndex=0;
		spotsMoved=0;
		Debug.Log("all zero");
		PlayerPrefs.SetInt("pod",0);
		yield return new WaitForSeconds(1.7f);
		gpc.Win();
	}
	
	public void CheckParking()
	{
		// With three spots, the third arrival makes parkedCount equal to 3 and wins; otherwise the next spot
		// is shown.
		if(parkedCount == tpark.Length)
		{
			Debug.Log("Parked");
			StartCoroutine(ResetThenWin());
		}
		else
		 {
			tpark[spotIndex].gameObject.SetActive(false);
			tpark[spotIndex+1].gameObject.SetActive(true);
			spotIndex++;
			spotsMoved++;
			// "pod" moves forward with spotIndex so the next arrival snaps to the next reset position.
			PlayerPrefs.SetInt("pod",PlayerPrefs.GetInt("pod")+1);
			gameControls.gameObject.SetActive(true);
			GameObject.FindWithTag("vanplayer").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag("vanplayer").GetComponent<Rotation>().enabled = true;
			Debug.Log("in else, b is " + spotsMoved + "pp " + PlayerPrefs.GetInt("pod"));
		}
	}

	void SetEverything()
	{
		icecreamBoy.gameObject.SetActive(true);	
		gameControls.gameObject.SetActive(false);
		GameObject.FindWithTag("vanplayer").GetComponent<Rotation>().enabled = false;
	}
}
