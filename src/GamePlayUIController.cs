/*
 * Runs the gameplay interface. On start it hides the controls, opens the mission panel and types
 * the level's mission text one character at a time. Play closes that panel and shows the controls
 * for whichever of train or truck SetAllForLevels reports as selected. Pause, resume, restart,
 * main menu and next level switch panels and the time scale. Next level re-runs the Starter of
 * this class and three other controllers in place instead of reloading the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;	
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour 
{
	/// <summary>
	/// allPanels children are addressed by index: 0 is the pause panel and 4 the mission intro,
	/// while GamePlayController opens 1 on failure and 2 on a win.
	/// </summary>
	public GameObject controls, controls2, trainControls, allPanels, lvlsImages;
	public AudioClip clip, btnPress;
	public AudioSource audioSource;
	public GameObject[] allTrucks;
	public TimeController tc;
	public SetAllForLevels scriptSetAll;
	public bool trainSelected, isMissionTyping, truckSelected;
	public Text missionText;
	public string mission1;
	
	/// <summary>
	/// charIndex is the index of the next mission character to type; it must be reset to 0 before a
	/// new message.
	/// </summary>
	private int lvlNo, unLockedLvl, charIndex=0;
	private bool ispaused;

	public GamePlayController gpc;

	public static bool isTime = false;
	void Awake()
	{
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	void Start ()
	{
		Starter();
	}
	
	public void Starter()
	{
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
		
		HideControls();
		allPanels.transform.GetChild(4).gameObject.SetActive(true);
		
		if(lvlNo == 1)
		{
			mission1 = "“Our mission in this level is to load 2 big trucks on the cargo transporter train and drive the train towards the station.”";	
			StartMissionMessage(0.1f, mission1);	
		}
		if(lvlNo == 2)
		{
			mission1 = "“Our mission in this level is to unload 2 big trucks from the cargo transporter train and drive the big trucks towards the farm.”";	
			StartMissionMessage(0.1f, mission1);	
		}
		if(lvlNo == 3)
		{
			mission1 = "“Our mission in this level is to load 3 big trucks on the cargo transporter train and drive the train towards the city’s railway station.”";	
			StartMissionMessage(0.1f, mission1);	
		}
		if(lvlNo == 4)
		{
			mission1 = "“Our mission in this level is to unload 3 big trucks from the cargo transporter train and drive the big trucks towards highlighted parking spots inside the city.”";	
			StartMissionMessage(0.1f, mission1);	
		}
		if(lvlNo == 5)
		{
			mission1 = "“Our mission in this level is to load 4 big trucks on the cargo transporter train and drive the train towards the station.”";	
			StartMissionMessage(0.1f, mission1);	
		}
	}	
	
	public void StartMissionMessage(float showtime, string str)
	{
		// Stopping all coroutines first ends any message still being typed, so two typers never
		// append to the same text.
		StopAllCoroutines();
		isMissionTyping = false;
		StartCoroutine(MissionCoroutine(showtime, str));
	}

	/// <summary>
	/// Each pass waits t seconds, plays the typing clip, appends one character and starts a fresh
	/// copy of itself. Once missionOne sets isMissionTyping, the next copy does nothing and the
	/// chain stops. With t=0.1, a 130-character message takes about 13 seconds.
	/// </summary>
	IEnumerator MissionCoroutine(float t, string str)
	{
		if(!isMissionTyping){
			yield return new WaitForSeconds(t);			
			audioSource.audio.PlayOneShot(clip);
			missionOne(str);
			StartCoroutine(MissionCoroutine(t,str));
		}
	}
	
	public void missionOne(string st)
	{
		if (charIndex < st.Length) 
		{
			missionText.text = missionText.text + mission1[charIndex];
			charIndex++;
		} 
		else 
		{
			isMissionTyping = true;
		}
	}

	
	public void OnButtonPlay()
	{
		audio.PlayOneShot(btnPress);
		Time.timeScale = 1;
		StopAllCoroutines();
		missionText.text = string.Empty;
		allPanels.transform.GetChild(4).gameObject.SetActive(false);
		ShowControls();
		isTime = true;
		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().SetTarget();
	}
	
	void Update () 
	{	
		// Level values are read again every frame; lvlNo picks the 1-based level image, so level 3
		// shows child 2.
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
		
		lvlsImages.transform.GetChild(lvlNo - 1).gameObject.SetActive(true);
		// The selection flags are copied from SetAllForLevels every frame, and ShowControls reads
		// them on Play and on resume.
		trainSelected = scriptSetAll.trainSelected;
		truckSelected = scriptSetAll.truckSelected;

		if (!ispaused && Input.GetKeyUp(KeyCode.Escape)) 
		{
			OnButtonPause();
		}
	}
	
	public void OnButtonMainMenu()
	{
		audio.PlayOneShot(btnPress);
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
		// The parking statics outlive the scene load, so they are zeroed here as on restart.
		CollisionDetectionBikeUnload.spotIndex =0;
		CollisionDetectionBikeUnload.parkedCount=0;
		CollisionDetectionBikeDes.spotIndex=0;
		CollisionDetectionBikeDes.parkedCount=0;
		ParkingInside.spotIndex=0;
		ParkingInside.parkedCount=0;
		PlayerPrefs.SetInt("pod",0);
	}
	public void OnButtonNextLevel()
	{
		// Level 5 has no next level, so the player is sent to level selection instead.
		if(lvlNo != 5)
		{
			PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);

			audio.PlayOneShot(btnPress);
			for(int i = 0; i < 5; i++)
			{
				allPanels.transform.GetChild(i).gameObject.SetActive(false);
			}
			
			Time.timeScale = 1;
			PlayerPrefs.SetInt("pod", 0);
			Starter();
			scriptSetAll.Starter();
			gpc.Starter();
			tc.Starter();
			// charIndex can be zeroed after Starter because the restarted typing coroutine waits
			// its first interval before it reads the index.
			charIndex = 0;
		}
		else
		{
			Application.LoadLevel("LevelSelection");
		}

	}
	public void OnButtonPause()
	{
		
		audio.PlayOneShot(btnPress);
		ispaused = true;
		MoPubAds.showBanner();
		Time.timeScale = 0;
		allPanels.transform.GetChild(0).gameObject.SetActive(true);
		HideControls();
	}
	public void OnButtonResumeLevel()
	{
		MoPubAds.hideBanner();
		audio.PlayOneShot(btnPress);
		Time.timeScale = 1;
		allPanels.transform.GetChild(0).gameObject.SetActive(false);
		ispaused = false;
		ShowControls();
	}
	public void OnButtonRestartLevel()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel(Application.loadedLevel);	
		Time.timeScale = 1;
		CollisionDetectionBikeUnload.spotIndex =0;
		CollisionDetectionBikeUnload.parkedCount=0;
		CollisionDetectionBikeDes.spotIndex=0;
		CollisionDetectionBikeDes.parkedCount=0;
		ParkingInside.spotIndex=0;
		ParkingInside.parkedCount=0;
		PlayerPrefs.SetInt("pod",0);
		audio.PlayOneShot(btnPress);
	}	
	
	
	
	
	public void ShowControls () 
	{
		HideControls();
		// If both flags are true, the train branch clears truckSelected first, so only the train
		// controls show; controls2 is shared by both modes.
		if(trainSelected == true)
		{
			truckSelected = false;
			trainControls.gameObject.SetActive(true);
			GameObject.FindWithTag ("Player").transform.GetComponent<PlaneControl>().enabled = true;
			controls2.gameObject.SetActive (true);
		}
		
		if (truckSelected == true) 
		{
			trainSelected = false;
			controls.gameObject.SetActive (true);
			controls2.gameObject.SetActive (true);
			Debug.Log("from gpuic truckselected");
			// "TruckNo" is 1-based into allTrucks: TruckNo 2 enables steering and physics on
			// allTrucks[1].
			allTrucks[PlayerPrefs.GetInt("TruckNo")-1].transform.GetComponent<Rotation>().enabled = true;
			allTrucks[PlayerPrefs.GetInt("TruckNo")-1].gameObject.rigidbody.isKinematic = false;
			Debug.Log("gpuic " + allTrucks[PlayerPrefs.GetInt("TruckNo")-1].transform.name);
		}
	}

	public void HideControls () 
	{
		controls.gameObject.SetActive (false);
		controls2.gameObject.SetActive (false);
		trainControls.gameObject.SetActive(false);
		// The loop needs at least four entries in allTrucks and turns off steering on the first
		// four.
		for (int i = 0; i < 4; i++) 
		{
			allTrucks[i].transform.GetComponent<Rotation>().enabled = false;
		}
	}	
}
