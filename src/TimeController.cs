using UnityEngine;

/// <summary>
/// The level clock: it counts levelTime down once the play button is pressed and fails the level
/// when it runs out.
/// </summary>
public class TimeController : MonoBehaviour {

	public static bool isTimeOver, isGamePaused;
	public float levelTime = 120f;
	float timeLeft;

	// Use this for initialization
	void Start () {
		Starter();
	}

	public void Starter()
	{
		timeLeft = levelTime;
		isTimeOver = false;
		GamePlayUIController.isTime = false;
	}

	// Update is called once per frame
	void Update () {
		// Pause, win and fail all set the time scale to 0.
		isGamePaused = Time.timeScale == 0;
		if (GamePlayUIController.isTime && !isTimeOver)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				isTimeOver = true;
				Debug.Log("time over");
				GetComponent<GamePlayController>().Failed();
			}
		}
	}
}
