using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger that snaps each arriving "TTruck" into resetPos and, once every spot in tpark is filled,
/// reports a win.
/// </summary>
public class CollisionDetectionBikeUnload : MonoBehaviour 
{
	/// <summary>
	/// Static, so the count survives scene reloads; the restart and main-menu buttons zero it by
	/// hand.
	/// </summary>
	public static int  spotIndex=0;
	public GameObject[] tpark;
	public static int  parkedCount;
	public GameObject resetPos;
	public GamePlayController gpc;
	
	
	
	void Start () 
	{
		PlayerPrefs.SetInt("pod", 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "TTruck")
		{
			Debug.Log(col.gameObject.name);
			col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			col.gameObject.GetComponent<Rotation>().enabled = false;
			col.gameObject.transform.position = resetPos.transform.position;
			col.gameObject.transform.rotation = resetPos.transform.rotation;
			col.gameObject.transform.Find("Sphere").gameObject.SetActive(false);
			// parkedCount counts trucks parked so far and is compared with tpark.Length, so it must rise
			// exactly once per truck.
			parkedCount++;
			StartCoroutine(WaitThenSetParking());
			Debug.Log("y is " + parkedCount);
		}

	}

	IEnumerator WaitThenSetParking()
	{
		yield return new WaitForSeconds(1);
		SetParking();
	}
	void SetParking(){
		// With two spots, the first arrival gives parkedCount=1 and moves to tpark[1]; the second
		// gives parkedCount=2 and wins.
		if(parkedCount == tpark.Length)
		{
			Debug.Log("Parked");
			spotIndex =0;
			parkedCount=0;
			PlayerPrefs.SetInt("pod", 0);
			gpc.Win();
		}
		else
		{
			// Steps the active truck index down, floored at 0 because -1 would be an invalid slot.
			PlayerPrefs.SetInt("TruckNo", PlayerPrefs.GetInt("TruckNo") - 1);
			if (PlayerPrefs.GetInt("TruckNo") == -1) {
				PlayerPrefs.SetInt("TruckNo",0);
			}
			tpark[spotIndex].gameObject.SetActive(false);
			// Needs spotIndex+1 < tpark.Length, which holds while parkedCount is still below the spot
			// count.
			tpark[spotIndex+1].gameObject.SetActive(true);
			spotIndex++;
			GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().SetTarget();
			Debug.Log(PlayerPrefs.GetInt("TruckNo"));
		}
	}
}
