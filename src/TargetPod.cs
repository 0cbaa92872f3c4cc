/*
 * Each frame, points this object at the current destination: it reads LevelNo and pod from
 * preferences and looks at arrowTargetL1 to L5 at index pod.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject[] arrowTargetL1;//level wise destinations
	public GameObject[] arrowTargetL2;
	public GameObject[] arrowTargetL3;
	public GameObject[] arrowTargetL4;
	public GameObject[] arrowTargetL5;

	int i ;
	int pod ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int lvlNo = PlayerPrefs.GetInt("LevelNo");
		// pod must be a valid index into the current level's array; for levels outside 1 to 5 the
		// rotation is left as it is.
		pod = PlayerPrefs.GetInt("pod");
		if(lvlNo == 1){
			 transform.LookAt(arrowTargetL1[pod].transform);
			Debug.Log(lvlNo + " is lvl, b is " + pod);
		}
		if(lvlNo == 2){
			transform.LookAt(arrowTargetL2[pod].transform);
			Debug.Log(lvlNo + " is lvl, b is " + pod);
		}
		if(lvlNo == 3){
			transform.LookAt(arrowTargetL3[pod].transform);
			Debug.Log(lvlNo + " is lvl, b is " + pod);
		}
		if(lvlNo == 4){
			Debug.Log(lvlNo + " " + pod);
			transform.LookAt(arrowTargetL4[pod].transform);
			Debug.Log(lvlNo + " is lvl, b is " + pod);
		}
		if(lvlNo == 5){
			transform.LookAt(arrowTargetL5[pod].transform);
			Debug.Log(lvlNo + " is lvl, b is " + pod);
		}
	}
}
