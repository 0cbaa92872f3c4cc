using UnityEngine;
using System.Collections;

/// <summary>
/// Swings a gate about its local X axis. The gate button sets open or close, Update eases the local
/// rotation toward angle x or y every frame, and the button reappears 2.5 seconds later. one
/// records which way the next press goes.
/// </summary>
public class GateOpener : MonoBehaviour {

	public GameObject btnGate;
	public bool open;
	public bool close;
	public float x;
	public float y;
	public float smooth = 2.0f;
	public bool one = true;
	// Use this for initialization
	void Start () {
		one = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(open)
		{
			Debug.Log("in rot");
			Quaternion target = Quaternion.Euler(x, 0, 0);			
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
			StartCoroutine(WaitThenShowButton());
			one = false;
		}
		if(close)
		{
			Quaternion target = Quaternion.Euler(y, 0,0);			
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
			StartCoroutine(WaitThenShowButton());
			one = true;
		}
	}
	IEnumerator WaitThenShowButton()
	{
		yield return new WaitForSeconds(2.5f);
		btnGate.gameObject.SetActive(true);	
	}
	
	public void OnBtnGate()
	{
		btnGate.gameObject.SetActive(false);	
		if(one == true)
		{
			close = false;
			open = true;
			// Opening stretches local Z by 0.3 and closing shrinks it by the same amount, so the
			// scale is unchanged after each open-close pair.
			transform.localScale += new Vector3(0, 0, 0.3f);
		}

		if(one == false)
		{
			open = false;
			close = true;
			transform.localScale -= new Vector3(0, 0, 0.3f);
		}
	}
}
