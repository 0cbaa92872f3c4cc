/*
 * Turns an on-screen steering wheel into a steer value for the CarController on the same object.
 * In the macOS and Windows editors, the Horizontal axis and the mouse drive it; on other
 * platforms, touches do. The wheel angle is kept in total, clamped to ±270 degrees, and steer is
 * set to total divided by the car's divider. When the wheel is released, Update eases total back
 * to zero, and OnGUI draws the texture rotated by total.
 */
using UnityEngine;

public class Rotation : MonoBehaviour 
{

	/// <summary>
	/// Static flag; OnGUI draws the wheel only while it is true.
	/// </summary>
	public static bool stopsteer = true;
	
	bool flag;
	bool isMouseUp;
	Rect steeringRect, steeringRect2;
	public Texture2D texture_steering;
	public float stx, sty;
	
	CarController carScript;
	
	Vector2 p1, p2;
	float angle2, angle1, total, prevtotal;
	bool isClockwise;
	bool isPaused;
	int Platform;

	void Pause(bool val)
	{
		isPaused = val;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The wheel texture is loaded from a Resources asset named "steering", and both rects are
		// sized from its width and height through Utils.
		texture_steering = (Texture2D)Resources.Load("steering",typeof(Texture2D));
		
		sty = Utils.getY(260);
		stx = Utils.getX(40);
		flag = false;
		carScript = GetComponent<CarController>();
		
		steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width - 320), Utils.getX(texture_steering.height - 320));
		steeringRect2 = new Rect(0, sty - 30, Utils.getX(texture_steering.width - 360), Utils.getY(texture_steering.height - 320));
		Platform = (int)Application.platform;
	}
	RaycastHit hit;
	RaycastHit hit2;
	// Update is called once per frame
	void Update () 
	{

		if(!isPaused)
		{
			// In the macOS and Windows editors the keyboard axis and mouse steer, and elsewhere
			// touches do.
			if(Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
			{
				if(Input.GetAxis("Horizontal") > 0)
				{
					isMouseUp = false;
					// Each frame adds axis·8 degrees; holding full right for 10 frames gives total
					// 80 and steer 80/divider.
					total += Input.GetAxis("Horizontal")*8;
					carScript.steer = total/carScript.divider;
				}
				if(Input.GetAxis("Horizontal") < 0)
				{
					isMouseUp = false;
					total += Input.GetAxis("Horizontal")*8;
					carScript.steer = total/carScript.divider;
				}
				else if(Input.GetAxis("Horizontal") == 0 && !(Input.GetMouseButton(0) && isInBounds(Input.mousePosition)))
				{
					// With no key held the wheel goes back to centre, unless the mouse holds it.
					isMouseUp = true;
				}
				
				if(Input.GetMouseButtonDown(0))
				{
						OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if(Input.GetMouseButton(0))
				{
					OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				else if(Input.GetMouseButtonUp(0))
				{
					OnUp();
				}
			}
			else
			{
				// With no touch on screen, OnUp runs every frame, so the wheel keeps recentring.
				if(Input.touchCount==0){OnUp();}
				for(int i = 0; i < Input.touchCount; i++)
				{
					Touch myTouch = Input.GetTouch(i);
					
					if(myTouch.phase == TouchPhase.Began && isInBounds(myTouch.position))
					{
						OnDown(myTouch.position);
						// Stores the finger of the touch, and later Ended or Canceled touches are
						// matched against that finger.
						steeringTouchPoint = myTouch.fingerId;
					}
					if(myTouch.phase == TouchPhase.Moved && isInBounds(myTouch.position))
					{
						OnDrag(myTouch.position);
					}
					else if(myTouch.phase == TouchPhase.Ended)
					{
						if(myTouch.fingerId == steeringTouchPoint)
						{
							OnUp();
						}
					}
					else if(myTouch.phase == TouchPhase.Canceled)
					{
						if(myTouch.fingerId == steeringTouchPoint)
						{
							OnUp();
						}
					}
				}
			}
			
			// Moves total toward 0 by Utils.getX(14) per frame, stopping exactly at 0 and clearing
			// isMouseUp when it gets there.
			if(isMouseUp)
			{
				if(total > 0)
				{
					total -= Utils.getX(14);
					if(total < 0)
					{
						total = 0;
						isMouseUp = false;
					}
					carScript.steer = total/carScript.divider;
				}
				else if(total < 0)
				{	
					total += Utils.getX(14);
					if(total > 0)
					{
						total = 0;
						isMouseUp = false;
					}
					carScript.steer = total/carScript.divider;
				}
			}
		}
	}
	
	int steeringTouchPoint;
	bool isInBounds(Vector2 position)
	{
		// GUI rects have y pointing down while mouse and touch positions have y pointing up, so y
		// is flipped before the test.
		Vector2 touch = new Vector2(position.x, Screen.height - position.y);
		return steeringRect2.Contains(touch);
	}
	void OnDown(Vector2 touch)
	{
		isMouseUp = false;
		p1 = touch;
		// The wheel centre is converted to y-up coordinates to match the touch point.
		angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
	}
	
	void OnDrag(Vector2 touch)
	{

		// angle2 is measured to the current point and angle1 holds the previous one's. The current
		// point is stored in p1 at the end.
		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), touch);
		
		// The clamp runs before this drag's change is added, so total can go past ±270 until the
		// next OnDrag or OnGUI clamps it.
		if(total > 270)
		{
			total = 270;
		}
		if(total < -270)
		{
			total = -270;
		}
		
		int wholeAngle1 = (int)angle1;
		int wholeAngle2 = (int)angle2;
		// A change counts only when both angles have the same sign; a step that crosses 0 or ±180
		// is dropped. Example: angle1 30, angle2 20 adds 10; angle1 −30, angle2 −40 also adds 10.
		if(wholeAngle1 != wholeAngle2)
		{
			if(wholeAngle1 < 0 && wholeAngle2 < 0)
			{	
				total = (total + Mathf.Abs(wholeAngle2) - Mathf.Abs(wholeAngle1));
				carScript.steer = total/carScript.divider;
			}
			if(wholeAngle1 > 0 && wholeAngle2 > 0 )
			{
				total = (total + Mathf.Abs(wholeAngle1) - Mathf.Abs(wholeAngle2));
				carScript.steer = total/carScript.divider;
			}
			
			if(total >= prevtotal)
			{
				isClockwise = true;
			}
			else if(total <= prevtotal)
			{
				isClockwise = false;
			}
			prevtotal = total;
		}
		angle1 = angle2;
		p1 =	touch;
	}
	
	void OnUp()
	{
		angle1 = angle2;
		isMouseUp = true;
	}
	float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2) 
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Atan2 result converted to degrees, in the range −180 to 180.
		return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
	}


void OnGUI ()
	{
		if(transform != null)
		{
			if(total > 270)
			{
				total = 270;
			}
			if(total < -270)
			{
				total = -270;
			}
			
			
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32(255, 255, 255, 255);
			
			// Rotates all later GUI drawing by total around the wheel centre, in y-down GUI
			// coordinates.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width/2, sty + steeringRect.height/2));
			if(stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
				GUI.DrawTexture(steeringRect, texture_steering);
		}
	}
}
