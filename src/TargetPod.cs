using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject[] arrowTargetL1;//level wise destinations
	public GameObject[] arrowTargetL2;
	public GameObject[] arrowTargetL3;
	public GameObject[] arrowTargetL4;
	public GameObject[] arrowTargetL5;

	int i ;
	int b ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Points the arrow at entry "pod" of the current level's target list every frame. pod
		// reads 0 when unset and must be a valid index. Levels outside 1 to 5 leave the arrow as
		// it is.
		int a = PlayerPrefs.GetInt("LevelNo");
		b = PlayerPrefs.GetInt("pod");
		if(a == 1){
			 transform.LookAt(arrowTargetL1[b].transform);
			Debug.Log(a + " is lvl, b is " + b);
		}
		if(a == 2){
			transform.LookAt(arrowTargetL2[b].transform);
			Debug.Log(a + " is lvl, b is " + b);
		}
		if(a == 3){
			transform.LookAt(arrowTargetL3[b].transform);
			Debug.Log(a + " is lvl, b is " + b);
		}
		if(a == 4){
			Debug.Log(a + " " + b);
			transform.LookAt(arrowTargetL4[b].transform);
			Debug.Log(a + " is lvl, b is " + b);
		}
		if(a == 5){
			transform.LookAt(arrowTargetL5[b].transform);
			Debug.Log(a + " is lvl, b is " + b);
		}
	}
}
