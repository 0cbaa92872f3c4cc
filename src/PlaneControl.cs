/*
 * Moves and steers a vehicle each frame from on-screen buttons that are hit by raycasts from
 * hCamera, using mouse clicks and touches. The fly button flips between isStart, which
 * accelerates, and isBreak, which slows to a stop, while the left and right buttons raise the
 * turning flags that change the yaw held in turn. Trigger zones named "showtext", "start" and
 * "end" show or hide breakText and set isCheck. Once isCheck is on and speed reaches zero, Success
 * hands control to the joystick and tells the main camera to retarget.
 */
using UnityEngine;

public class PlaneControl : MonoBehaviour {

	public GameObject handel;
	public GameObject r1;
	public GameObject l1;
	public float speed;
	public float MaxSpeed;
	/// <summary>
	/// isStart and isBreak are always set opposite to each other by the fly button; Update moves
	/// forward under either one.
	/// </summary>
	public bool isStart = false;
	public bool isTurn;
	public bool isLeftTurn;
	public bool isRightTurn;
	public Sprite reverse;
	public Sprite forward;
	public bool isBreak;
	public bool isAchive;
	public bool isCheck;

	private bool isAnimate;
	private bool isAnimatePoint2;
	private int i;
	private int personCount;
	private float l;
	private float r;
	private float stright;
	public float left;
	public float right;
	/// <summary>
	/// Target yaw in degrees; left turning lowers it by 0.2 per frame and right turning raises it,
	/// with no wrap, so it can go past 360 or below 0.
	/// </summary>
	public float turn = 360;
	private bool isTouch = true;
	private bool isStopShow = true;
	private bool taskfail = true;
	private bool taskcomplete = true;
	private int touchCount;
	private int innerCam;
	private int destinationCount;
	private Touch touch;
	private Ray ray ;
	private RaycastHit hit;

	public GameObject engine;

	public Camera hCamera;
	public Camera mainCamera;
	public Camera innerCamera;
	
	public GameObject btnFly;
	public GameObject btnLeft;
	public GameObject btnRight;
	public GameObject btnPause;
	public GameObject btnBreak;
	public GameObject horn;
	public GameObject camera;
	public GameObject breakText;
	public AudioClip HornSound;
	/// <summary>
	/// Found in Start on the object tagged MainCamera.
	/// </summary>
	SmoothFollow smoothFollow ;
	public GameObject forwardobj ;
	public GameObject joystick;
	public GameObject Back;

	// Use this for initialization
	void Start () {
		smoothFollow =GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>();
		isAnimate = true;
		taskfail = true;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 down = transform.TransformDirection (Vector3.down);
		if (Physics.Raycast (transform.position,down , out hit, 777.5f)) {

			Vector3 fwd = transform.TransformDirection (Vector3.down) * 10;
			Debug.DrawRay (transform.position,fwd, Color.green);
			if(taskfail && hit.collider.tag != "trackTrain")
			{
			}
		}
		if(isStopShow)
		{
		}
		if(isAnimate)
		{
		}
		if(isAnimatePoint2){
		}
		// While this holds, Success is scheduled two seconds ahead on every frame; the
		// taskcomplete guard inside Success limits its effect to the first call.
		if(isCheck && speed <=0)
		{
			isAnimatePoint2 = true;
			Debug.Log ("Animation at Ending Point");
			Invoke("Success",2);
		}
		// At 2.8 or below, any turn is cancelled and the r1 and l1 buttons are hidden; with isTurn
		// on, the heading is held at turn.
		if(speed <= 2.8f){
			isTurn = true;
			isLeftTurn = false;
			isRightTurn = false ;
			r1.SetActive(false);
			l1.SetActive(false);
		}else{
			r1.SetActive(true);
			l1.SetActive(true);
		}
		// Clicks are raycast from hCamera through the cursor; pause, horn and camera are matched
		// by collider name, and the other buttons by object.
		if (Input.GetMouseButtonDown (0)) {

			ray = hCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {
				Debug.Log(hit.collider.name);
				// A touch also sends a mouse click; the touch loop below toggles btnFly for it.
				if (hit.collider.gameObject == btnFly && Input.touchCount == 0) {
					if (isStart) {
						btnFly.GetComponent<SpriteRenderer> ().sprite = forward;
						isStart = false;
						Debug.Log ("Apply Break");
						isBreak = true;
					} else {
						btnFly.GetComponent<SpriteRenderer> ().sprite = reverse;
						isStart = true;
						isBreak = false;
						Debug.Log ("Apply Gas");
					}
				}
				
				if (hit.collider.gameObject == btnLeft) {
					isTurn = false;
					isLeftTurn = true;
				}
				if (hit.collider.gameObject == btnRight) {
					isTurn = false;
					isRightTurn = true;
				}
				if (hit.collider.name == "pause") {
					Debug.Log ("pause");
					innerCamera.gameObject.SetActive(false);
				}
				if (hit.collider.name == "horn") {
					Debug.Log ("Horn");
					audio.PlayOneShot(HornSound);
				}
				if (hit.collider.name == "camera") {
					// innerCam works as a 0/1 toggle for the inner camera.
					if(innerCam == 0){
						Debug.Log ("Inner Cam ON");
						innerCamera.gameObject.SetActive(true);
						innerCam = 1;
					}else{
						innerCamera.gameObject.SetActive(false);
						innerCam = 0;
					}
				}
			}
		}
		// A turn ends only when the button is released over the same button; releasing elsewhere
		// leaves the turn flag on.
		if (Input.GetMouseButtonUp (0)) {
			ray = hCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {

				if (hit.collider.gameObject == btnLeft) {
					isTurn = true;
					isLeftTurn = false;
				}
				if (hit.collider.gameObject == btnRight) {
					isTurn = true;
					isRightTurn = false;
				}

			}
		}
		touchCount = Input.touchCount;
		for(i=0; i<  touchCount; i++)
		{
			touch = Input.GetTouch(i);
			ray = hCamera.ScreenPointToRay (touch.position);
			// A touch that ends resets isTouch even when its ray hits nothing, so the next touch
			// can toggle btnFly again.
			if(touch.phase == TouchPhase.Ended)
			{
				isTouch = true;
			}
			if(Physics.Raycast(ray,out hit))
			{
				if(touch.phase == TouchPhase.Began)
				{
					// isTouch lets one touch toggle btnFly only once. It is set back when a touch
					// ends, wherever it is lifted.
					if( hit.collider.gameObject == btnFly && isTouch)
					{
						//Fly Button Action
						if(isStart)
						{
							isTouch = false;
							btnFly.GetComponent<SpriteRenderer>().sprite = forward;
							isStart = false;
							Debug.Log ("Apply Break");
							isBreak = true;
						}
						else{			
							isTouch = false;
							btnFly.GetComponent<SpriteRenderer>().sprite = reverse;
							isStart = true;
							isBreak = false;
							Debug.Log ("Apply Gas");
						}
					}
					if( hit.collider.gameObject == btnLeft)
					{
						isTurn = false ;
						isLeftTurn =true;
					}
					if( hit.collider.gameObject == btnRight)
					{
						isRightTurn = true ;
						isTurn = false;
					}
					if( hit.collider.gameObject == btnPause){
						Debug.Log ("pause");
					}
				}
				if(touch.phase == TouchPhase.Ended)
				{
					if( hit.collider.gameObject == btnFly)
					{
						Debug.Log("TouchPhase Ended");
						isTouch = true;
					}
					if( hit.collider.gameObject == btnLeft)
					{
						isTurn = true;
						isLeftTurn = false ;
					}
					if( hit.collider.gameObject == btnRight)
					{
						isTurn = true;
						isRightTurn = false ;
					}
				}
			}
		}
		// Climbing, where forward.y is positive, drains speed and diving adds to it. The body then
		// moves by speed times frame time, and speed gains 1 per frame below MaxSpeed. Example:
		// speed 20, forward.y 0.1, MaxSpeed 50 gives 19.9, a move of 19.9·dt, then 20.9.
		if (isStart) {
			speed = speed - transform.forward.y;
			transform.position += transform.forward * Time.deltaTime * speed;
			if(speed < MaxSpeed){
				speed += 1f;
			}
		}
		
		// Braking coasts at the current speed and takes 0.1 off per frame, clamped at 0; from 5 it
		// stops after about 50 frames.
		if (isBreak) {
			isStart = false;
			transform.position += transform.forward * Time.deltaTime * speed;
			if(speed > 0.0f)
			{
				speed = speed - 0.1f;
			}
			if(speed < 0)
			{
				speed = 0;
			}
			
		}
		// Sets a pure yaw rotation, which drops any pitch or roll, so forward.y becomes 0 for the
		// speed step on the next frame.
		if (isTurn)
		{
			transform.rotation = Quaternion.Euler(new Vector3(0,turn,0));
		}
		if(isLeftTurn && !DetectionTrain.isGameOver){
			// Unity clamps the Slerp factor to 1, and Time.time·2 reaches 1 after half a second of
			// play, so from then on the rotation jumps straight to the target yaw.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0,turn,0)),Time.time * 2);
			turn -= 0.2f;
		}
		if(isRightTurn && !DetectionTrain.isGameOver){
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0,turn,0)),Time.time * 2);
			turn += 0.2f;
		}
	}
	void OnCollisionEnter(Collision collision){
		Debug.Log ("OnCollisionEnter is Calling " + collision.gameObject.tag);
	}
	void OnTriggerEnter(Collider collider)
	{
		// Only the collider's name chooses the action here; tags are ignored.
		if (collider.name == "showtext") {
			breakText.SetActive(true);
			Debug.Log ("Show Text");
		}
		if (collider.name == "start") {
			isCheck = true;
			breakText.SetActive(false);
			Debug.Log ("Start o ja oya");
		}
		// Leaving through "end" clears isCheck and fails the level through the GamePlayController
		// on the object tagged GPC.
		if (collider.name == "end") {
			isCheck = false;
			GameObject.FindWithTag("GPC").GetComponent<GamePlayController>().Failed();
			Debug.Log ("End o ja");
		}
		
	}
	/// <summary>
	/// Hands control to the joystick and sends SetTarget to the main camera and its parents.
	/// taskcomplete limits this to one call.
	/// </summary>
	void Success(){
		if(taskcomplete){
			forwardobj.SetActive(false);
			Back.SetActive(true);
			joystick.SetActive(true);
			// SmoothFollow.SetTarget on the main camera reads the TruckNo preference to choose
			// what to follow.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTarget");
			taskcomplete = false;
			Debug.Log(taskcomplete);
		}
	}

}
