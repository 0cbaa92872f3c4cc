/*
 * Starts and ends a level: Starter shows only the level object for the saved "LevelNo" and
 * unfreezes time. Win and Failed each play a sound, show an ad, open a result panel, hide the
 * controls and freeze time, and Win also unlocks the next level.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour
{
	public GameObject playerTrain;
	public GameObject allPanels;
	public GameObject levelObjects;
	public GameObject buttonControls;
	public GameObject buttonControls2;
	
	public GamePlayUIController gpuiScript;
	
	public AudioClip failSound, winSound, gpSound;

	private int lvlNo, unLockedLvl;
	
	void Awake()
	{
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}

	// Use this for initialization
	void Start ()
	{
		Starter();
	}

	public void Starter()
	{
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt("LevelOpen");
		
		for(int i = 0; i < 5; i++)
		{
			levelObjects.transform.GetChild(i).gameObject.SetActive(false);
		}
		// "LevelNo" is 1-based, so level 1 activates child 0; the loop above assumes exactly five
		// level children.
		levelObjects.transform.GetChild(lvlNo-1).gameObject.SetActive(true);

		Time.timeScale = 1;
		PlayerPrefs.SetInt("pod",0);

	}
	// Update is called once per frame
	void Update () 	{	
		
	}
	
	public void ShiftControlsToTrain(){
		
	}
	
	public void Win ()
	{
		Debug.Log("in win");
		
		audio.PlayOneShot(winSound);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		allPanels.transform.GetChild(2).gameObject.SetActive(true);
		gpuiScript.HideControls();
		Time.timeScale = 0;
		
		// Unlocking happens only from the highest open level, so replaying an earlier level never
		// raises "LevelOpen".
		if(lvlNo == unLockedLvl) 
		{
			PlayerPrefs.SetInt("LevelOpen", PlayerPrefs.GetInt("LevelOpen") + 1);
		}
		GetComponent<AnimalSelector>().DeactiveAll();


	}
	public void Failed()
	{
		Debug.Log("in Fail");
		audio.PlayOneShot(failSound);

		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		allPanels.transform.GetChild(1).gameObject.SetActive(true);
		gpuiScript.HideControls();
		Time.timeScale = 0;
	}
}
