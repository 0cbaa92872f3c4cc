using UnityEngine;

/// <summary>
/// Opens the pause menu when the pointer ray hits the pause button.
/// </summary>
public class PauseButtonRay : MonoBehaviour {

	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject pauseBtn;
	public GamePlayUIController gpuic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{		
			// GetMouseButton is true on every held frame, so OnButtonPause can fire repeatedly
			// while held.
			if(Input.GetMouseButton(0) && hit.collider.gameObject == pauseBtn)
			{
		 		Debug.Log(hit.collider.gameObject.name);
 				gpuic.OnButtonPause();
			}
		}
	}
}
