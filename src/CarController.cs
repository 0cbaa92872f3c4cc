/*
 * Drives a wheel-collider vehicle from on-screen pads. Each frame it raycasts the mouse (in the
 * editor) or every touch (on device) against the gas, brake, gear, horn, camera and joystick
 * objects. The hits set the static apply_gas and apply_brakes flags. Those flags are turned into
 * motor or brake torque on wheel colliders 0 to 3, and the idle engine sound's pitch rises or
 * falls with the gas pad. Start must run before Update, because it creates the idle AudioSource
 * that Update reads. Pause and SetGameOverWithCrash stop input handling by closing the gate at the
 * top of Update.
 */
using UnityEngine;
using System;

public class CarController : MonoBehaviour {

    // Wheel objects of the car
	public Transform[] wheels;
    /// <summary>
    /// Front wheel disk transforms at indices 0 and 1, turned about Y to show steering.
    /// </summary>
    public Transform[] frdisks;
    /// <summary>
    /// Visual tyres spun by RotateTyres. Indices 4 and 5 must exist when isGameHasMoreTires is set.
    /// </summary>
    public Transform[] tyre;
    
    GameObject car;

    // Centre of mass
	public  Vector3 Center_of_Mass;
    /// <summary>
    /// Swapped in only while braking. Update restores Center_of_Mass at the start of every gated
    /// frame, so this offset lasts only for frames in which apply_brakes wins.
    /// </summary>
    public Vector3 Center_of_Mass_Break;
    // Stores the Force the have to be applied forward on the car
	public float enginePower;
    
    /// <summary>
    /// Per-frame motor torque. It is reset to 0 each frame, set to ±0.6 by the gear, then
    /// multiplied by enginePower. For example, an enginePower of 500 in reverse gives -300.
    /// </summary>
    public float power;
    /// <summary>
    /// Per-frame brake torque, mass × 0.05 while braking. A 2000 kg body gives 100.
    /// </summary>
    public float brake;
    /// <summary>
    /// Copied every frame to the steer angle of colliders 0 and 1. This class only reads it.
    /// </summary>
    public float steer;
    private float yamount;
    public bool isForwardGear;
    public bool isjoystickup;
    private int keypressed;
    public GameObject GasPad;
    public GameObject BreakPad;
    public GameObject GearPad;
    public GameObject joystick;

    public GameObject timeTextMesh;
    public Sprite gearForward;
    public Sprite gearReverse;
    public Sprite joyForward;
    public Sprite joyReverse;
    public Camera hcamera;
    private bool front;
    private bool back;

    string gearstring = "Forward";
    private bool isCollisionEnable = true;
    /// <summary>
    /// Static, so one value is shared by every CarController and readable by other classes. Start
    /// clears both flags on each scene load.
    /// </summary>
    public static bool  apply_gas = false;
    public static bool apply_brakes = false;
     
    private bool EngineStart = true;
 
    public bool soundPlay = true;
    public bool soundStopFlag = true;
    private bool isPaused;
    private bool animat ;
    CarController carscript;
    Vector3 v3StartRot;
    Vector2 v2Axis;
    float fStartAngle;
    bool flag;
    Vector2 lastMousePosition;
    public float totalRotation;
    private bool reachedMaxRotation;
    private bool isMouseUp;
    /// <summary>
    /// Holds Application.platform as an int, so Update can compare it with the editor values to
    /// choose the mouse path or the touch path.
    /// </summary>
    int platform;
    RaycastHit hitt;
    public int i;
    string previousCollider = string.Empty;
    RaycastHit hit,hit2;
    Ray ray;
    private bool isGameOver;
    WheelHit whit;
    public bool isFourWheelDrive;
    public bool isGameStart;
    public AudioClip sound_carIdle;
    public AudioClip sound_raceUp;
    public AudioClip sound_raceDown;
    public AudioSource carIdle_audio;
    public AudioSource raceUp_audio;
    public AudioClip crashsound;
    /// <summary>
    /// Level time captured in Start. Update sets isCollisionEnable back to true once more than 0.5
    /// s has passed since this mark.
    /// </summary>
    float timeToCollide;
    Texture2D handleTexture;
    RaycastHit hitinside;
    public AudioClip Carignition;
    public float maxSteer = 30f;
	public float divider = 30f;
    public GameObject StartTheCarText;
    public GameObject hornButton;
    public AudioClip hornSound;
    public float Brake;
    bool iscollided;
    bool status;
    bool isGameFinished;
    public bool isGameHasMoreTires;
    int levels;
    bool sir;
    bool camS;
    public GameObject cameraS;
    public GameObject inerCam;
    public Sprite s1;
    public Sprite s2;
    public Transform tyr1;
    public Transform tyr2;
    /// <summary>
    /// Static flag that is true while the gas pad is held this frame. It is recomputed at the start
    /// of each gated Update.
    /// </summary>
    public static bool touchDown;
    public float forceStrength;
    // Use this for initialization
    void Start () {
        
        sir = false;
        camS = false;
        levels = Application.loadedLevel;
        isGameStart = true;
        yamount = 0;
        // Interpolation smooths the rendered motion between physics steps.
        rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        iscollided = false;
        rigidbody.centerOfMass = Center_of_Mass;
        isForwardGear = true;
        isjoystickup = true;
        apply_gas = false;
        apply_brakes = false;
        // Both editor platforms take the mouse branch in Update, and every other platform takes
        // the touch loop.
        platform = (int)Application.platform;
        carscript = GetComponent<CarController>();
        flag = false;
        #region Set Buttons Position
        
        
        
        // Each pad keeps its screen y and depth, and only its x is replaced by Screen.width minus
        // Utils.getX of a fixed amount. This keeps the pads a set distance from the right edge
        // whatever the resolution. The converted point is then written back as the world position.
        Vector3 temp = hcamera.WorldToScreenPoint(GasPad.transform.position);
        temp.x = Screen.width - Utils.getX(70);
        Vector3 newPos = hcamera.ScreenToWorldPoint(temp);
        GasPad.transform.position = newPos;
        
        temp = hcamera.WorldToScreenPoint(BreakPad.transform.position);
        temp.x = Screen.width - Utils.getX(180);
        newPos = hcamera.ScreenToWorldPoint(temp);
        BreakPad.transform.position = newPos;
        
        temp = hcamera.WorldToScreenPoint(GearPad.transform.position);
        temp.x = Screen.width - Utils.getX(100);
        newPos = hcamera.ScreenToWorldPoint(temp);
        GearPad.transform.position = newPos;

        #endregion

        #region Set Steering & Four Wheel Drive Values
        
         // With the default "steer" value of 15 this gives 270 / 15 = 18.
         divider = 270f / PlayerPrefs.GetInt("steer", 15);
        // Only a stored value of 1 enables four-wheel drive. A missing key reads as 0, which gives
        // rear-wheel drive.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
        #endregion

        #region Set Handle Texture
        handleTexture = (Texture2D) Resources.Load("handle" , typeof(Texture2D));
        #endregion

        #region Setup  Car Sounds
        // Both sources are added at run time, so anything assigned to these fields in the
        // Inspector is replaced. The idle clip loops after a 2 s delay, and Update later raises or
        // lowers its pitch.
        carIdle_audio = gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 1f;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2f);
        
        raceUp_audio = gameObject.AddComponent<AudioSource>();
        raceUp_audio.clip = sound_raceUp;
        raceUp_audio.playOnAwake = false;
        raceUp_audio.pitch = 0f;
        #endregion




    }

    /// <summary>
    /// SoundPlayOneTime and SoundStop set soundPlay and soundStopFlag to opposite values. SoundStop
    /// also stops the idle source.
    /// </summary>
    public void SoundPlayOneTime()
    {
        soundPlay = false;
        soundStopFlag = true;
    }

    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }

   /// <summary>
   /// Sets the isGameStart flag, which must be true for Update to handle input.
   /// </summary>
   public void isGameStarted(bool temp)
    {
        isGameStart = temp;
    }

    /// <summary>
    /// Only the gear sprite is reset. isForwardGear keeps whatever value it had.
    /// </summary>
    public void Default()
    {
        GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
    }

	// Update is called once per frame
	void Update () {
        // Runs before the gate, so visual tyres keep turning from the colliders' rpm even while
        // paused or after game over.
        RotateTyres();
        if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused)
        {
            // The first touch replaces the mouse ray when any finger is down.
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Input.touchCount > 0)
            {
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
            }
            // Restored every frame so the braking centre of mass applies only on frames that
            // brake.
            rigidbody.centerOfMass = Center_of_Mass;

            #region Reset Gas And Break Pad Model Position
            
            GasPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
            BreakPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
            #endregion

            #region Apply Break Gas
            power = 0f;
            brake = 0f;
            // This local i hides the public field i for the rest of Update.
            int i = 0;
            Touch touch ;
            int touchCount = Input.touchCount;
            
            
            // On phones, no touches means both pads are released. In the editor this block does
            // nothing, so the flags persist until a mouse-up over a pad.
            if (touchCount == 0)
            {
                if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer)
                {
                    power = 0f;
                    brake = 0f;
                    apply_brakes = false;
                    apply_gas = false;
                }
            }
            touchDown = false;
            if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor)
            {
                ray = hcamera.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (Input.GetMouseButton(0))
                        {
                            // The horn needs EngineStart, in the editor and on device alike.
                            if (hit.collider.gameObject == hornButton && EngineStart)
                            {
                                audio.PlayOneShot(hornSound);
                            }
                            // Gas uses GetMouseButton, so it is set on every frame the button is
                            // held over the pad. Brake below uses GetMouseButtonDown, so it is set
                            // only on the press frame, but apply_brakes stays true until cleared.
                            if (hit.collider.gameObject == GasPad)
                            {
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true; // for Help
                            }
                        }
                        if (Input.GetMouseButtonDown(0))
                        {

                            if (hit.collider.gameObject == BreakPad)
                            {
                                Debug.Log(hit.collider.gameObject.name);
                                apply_brakes = true;
                                apply_gas = false;
                            }
                         
                           
                            {
                                // Each click on the camera object flips camS and shows or hides
                                // the inner camera with it.
                                if (hit.collider.gameObject == cameraS)
                                {
                                    if (!camS)
                                    {
                                        inerCam.SetActive(true);
                                        camS = true;
                                    }
                                    else if (camS)
                                    {
                                        inerCam.SetActive(false);
                                        camS = false;
                                    }
                                }
                                // The sprite is changed to the gear being switched to before
                                // isForwardGear flips, so the picture always matches the new gear.
                                if (hit.collider.gameObject == GearPad)
                                {
                                    Debug.Log(hit.collider.gameObject.name);
                                    if (isForwardGear)
                                        hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                                    else
                                        hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                                    isForwardGear = !isForwardGear;
                                }

                            }
                        }

                        
                      
                        // The flags are cleared only if the release happens over a pad. Releasing
                        // elsewhere leaves gas or brake applied.
                        if (Input.GetMouseButtonUp(0))
                        {
                                if (Physics.Raycast(ray, out hit))
                                {
                                    if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                                    {
                                        power = 0f;
                                        brake = 0f;
                                        apply_brakes = false;
                                        apply_gas = false;
                                    }
                                }
                               
                        }
                        
                    }
                    // Pitch climbs 0.01 per frame while it is at most 1.4, so it tops out near
                    // 1.41. When gas is released it falls 0.02 per frame while above 1, so going
                    // from 1.41 back to about 1.0 takes about 21 frames.
                    if (touchDown)
                    {
                        if (carIdle_audio.pitch <= 1.4f)
                        {
                            carIdle_audio.pitch += .01f;
                        }
                    }
                    else if (!touchDown)
                    {
                            if (carIdle_audio.pitch > 1f)
                            {
                                carIdle_audio.pitch -= .02f;
                            }
                            else if (carIdle_audio.pitch < 0)
                            {
                                carIdle_audio.pitch = 0;
                            }
                    }                
            }
            else
            {
                bool gasPressed = false;
                // Every active touch is checked, so one finger can hold gas while another toggles
                // gear. Button presses react only in the Began phase, so a finger that slides onto
                // a pad does not press it.
                for (; i < touchCount && !isGameOver; i++)
                {
                    touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            if (hit.collider.gameObject == hornButton && EngineStart)
                            {
                                audio.PlayOneShot(hornSound);                                
                            }
                            if (hit.collider.gameObject == GasPad)
                            {
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true;// for help
                            }
                            if (hit.collider.gameObject == BreakPad)
                            {
                                apply_brakes = true;
                                apply_gas = false;
                            }

                            // Toggles isjoystickup and its sprite in the same way the gear pad is
                            // toggled.
                            if (hit.collider.gameObject == joystick)
                            {
                                if (isjoystickup)
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                                else
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
                                isjoystickup = !isjoystickup;
                            }
                            if (hit.collider.gameObject == GearPad)
                            {
                                    if (isForwardGear)
                                        hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                                    else
                                        hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                                    isForwardGear = !isForwardGear;
                            }

                            if (hit.collider.gameObject == cameraS)
                            {
                                if (!camS)
                                {
                                    inerCam.SetActive(true);
                                    camS = true;
                                }
                                else if (camS)
                                {
                                    inerCam.SetActive(false);
                                    camS = false;
                                }
                            }
                             

                        }
                        // A finger lifted over either pad clears both pedals and both flags.
                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                            {
                                power = 0f;
                                brake = 0f;
                                apply_brakes = false;
                                apply_gas = false;
                            }
                        }
                    }
                }
                // A second pass sets touchDown if any touch, in any phase, is over the gas pad.
                // Holding a finger there keeps it true across frames, unlike the Began-only check
                // above.
                touchDown = false;
                //detecting any touch on Gas button
                for (i = 0; i < touchCount && !isGameOver; i++)
                {
                    touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.gameObject == GasPad)
                        {
                            touchDown = true;
                            break;
                        }
                    }
                }

                // While the idle sound is playing and gas is held, apply_gas is forced true as
                // long as pitch is at most 1.4. Without gas, apply_gas is cleared only while pitch
                // is at least 1, so once pitch drops below 1 this branch stops changing the flags.
                if (carIdle_audio.isPlaying && touchDown)
                {

                    if (carIdle_audio.pitch <= 1.4f)
                    {

                        carIdle_audio.pitch += .01f;
                        apply_gas = true;
                        apply_brakes = false;
                    }
                }
                else if (carIdle_audio.isPlaying && !touchDown)
                {
                    if (carIdle_audio.pitch >= 1f)
                    {
                        carIdle_audio.pitch -= .02f;
                        power = 0;
                        brake = 0;
                        apply_gas = false;
                    }
                }
            }

            // Gas is checked first, so when both flags are set the car drives and the brake is
            // ignored. The pressed pad is tilted 30° on X as visual feedback.
            if (apply_gas)
            {
                GasPad.transform.localRotation = Quaternion.Euler(30, 0, 0);

                if (isForwardGear)
                    power = 0.6f;
                else
                    power = -0.6f;
            }
            else if (apply_brakes)
            {
                BreakPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
                rigidbody.centerOfMass = Center_of_Mass_Break;
                brake = rigidbody.mass * 0.05f;
            }

            // For example, an enginePower of 400 turns 0.6 into 240 motor torque.
            power = power * enginePower;
            #endregion
            // Only wheels 0 and 1 steer, so the wheels array must list the front pair first.
            GetCollider(0).steerAngle = steer;
            GetCollider(1).steerAngle = steer;
            // Any brake cuts the motor torque of all four wheels to 0.
            if (brake > 0)
            {
                GetCollider(0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;
                GetCollider(0).motorTorque = 0f;
                GetCollider(1).motorTorque = 0f;
                GetCollider(2).motorTorque = 0f;
                GetCollider(3).motorTorque = 0f;
            }
            else
            {
                GetCollider(0).brakeTorque = 0f;
                GetCollider(1).brakeTorque = 0f;
                GetCollider(2).brakeTorque = 0f;
                GetCollider(3).brakeTorque = 0f;
                // Rear wheels 2 and 3 are always driven, and front wheels 0 and 1 are driven too
                // when four-wheel drive is on. In forward gear with 4WD and enginePower 400, all
                // four wheels get 240.
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power;
                
                if (isFourWheelDrive)
                {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                    
                }
             
            }
            // With "steering" at 0 the disks follow the colliders' steer angle. Otherwise they
            // follow device tilt, so an acceleration x of 0.5 turns them 10°. In tilt mode the
            // colliders' steer still comes from steer.
            if (PlayerPrefs.GetInt("steering") == 0)
            {
                frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
            }
            else
            {
                frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
            }




            // rpm × 6 is rpm × 360° / 60 s, which gives degrees per second. These two tyres also
            // receive RotateTyres' turn earlier in the frame, so their rotation adds both amounts.
            if (isGameHasMoreTires)
            {
                tyre[4].Rotate(GetCollider(4).rpm * 6 * Time.deltaTime, 0, 0);
                tyre[5].Rotate(GetCollider(5).rpm * 6 * Time.deltaTime, 0, 0);
            }
            
            

            if ((Time.timeSinceLevelLoad - timeToCollide) > 0.5f && !isCollisionEnable)
            {
                isCollisionEnable = true;
                 
            }


        }
        
        
        
	}
   
        /// <summary>
        /// Stops only the idle source. The horn and other one-shots are left playing.
        /// </summary>
        public void stopAllSounds()
        {
            carIdle_audio.Stop();
        }
    
    /// <summary>
    /// Every tyre uses collider 0's rpm, so all visual tyres spin at the front-left wheel's rate.
    /// </summary>
    private void RotateTyres()
    {
        foreach (Transform t in tyre)
        {
            t.Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
        }
    }


    //Called to get WheelCollider attached to a Wheel Object
    WheelCollider GetCollider(int n)
    {
        
        // Looks up the component on each call. n must be a valid index into wheels, and the wheel
        // must carry a WheelCollider.
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }

    public void ApplyBreaks()
    {
        Debug.Log(transform.name + " breaks");
    }

    /// <summary>
    /// Whatever val is, inputs are cleared and every wheel gets brake torque of mass × 0.9, which
    /// is 900 for a 1000 kg body. After Pause(false), the next Update sets brake torque back to 0
    /// unless braking.
    /// </summary>
    public void Pause(bool val)
    {
        isGameFinished = val;
        isPaused = val;
         power = 0f;
        brake = 0f;
        apply_brakes = false;
        apply_gas = false;
        GetCollider(0).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(1).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(2).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(3).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(0).motorTorque = 0f;
        GetCollider(1).motorTorque = 0f;
        GetCollider(2).motorTorque = 0f;
        GetCollider(3).motorTorque = 0f;
    }

    /// <summary>
    /// While true, Update skips all input and both touch loops stop early.
    /// </summary>
    private void SetGameOverWithCrash(bool val)
    {
        isGameOver = val;
    }

    void OnCollisionEnter(Collision collision)
    {
       
    }
    void OnCollisionStay(Collision collision)
    {
        
    }


    #region Touch Help Methods

    /// <summary>
    /// These helpers look only at the first touch, so a second finger never affects their result.
    /// </summary>
    bool isTouchDown()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return true;
            }
        }
        return false;
    }

    bool isTouchMoved()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        return false;
    }

    bool isTouchEnded()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                return true;
            }
        }
        return false;
    }
    #endregion


}
