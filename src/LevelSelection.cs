using System.Collections;
using System.Collections.Generic;
	using UnityEngine;
	
	/// <summary>
	/// Runs the level selection screen. Awake clamps the saved "LevelOpen" count to 1..10. Update
	/// enables the colliders of that many level buttons and hides their sprite renderers. A left
	/// click raycast from the mouse then starts a level, returns to the menu, or switches between
	/// the two button pages.
	/// </summary>
	public class LevelSelection : MonoBehaviour 
	{
		public bool check;
		public GameObject backBtn,loading;
		public GameObject left,rite;
		RaycastHit hit;
		public GameObject[] levels;
		public int levelOpen;
		
		AndroidJavaClass exitClass;
		AndroidJavaObject exitClassObject;
		
		public GameObject secpart1, secpart2, lev;
		
		public AudioClip bsound;
		
		void Awake () 
		{
			Debug.Log(PlayerPrefs.GetInt("LevelOpen"));

			
			MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
			
			// A fresh install reads 0, so at least level 1 is open; values above 10 are cut back
			// to 10.
			if(PlayerPrefs.GetInt("LevelOpen") <= 0)
			{
				PlayerPrefs.SetInt("LevelOpen",1);
			}
			
			if(PlayerPrefs.GetInt("LevelOpen") >= 11)
			{
				PlayerPrefs.SetInt("LevelOpen",10);
			}
			
			levelOpen = PlayerPrefs.GetInt("LevelOpen");
		}
		
		void Start () 
		{
			MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
			if (Application.platform == RuntimePlatform.Android) 
			{
				exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
				exitClassObject = exitClass.CallStatic< AndroidJavaObject >("instance");
				exitClassObject.Call("CreateExitDialog");
			}
		}
		
		
		
		void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape)) 
			{
				if (Application.platform == RuntimePlatform.Android) 
				{
					Application.LoadLevel ("MainMenu");	
				}
			}
				
			// Runs every frame; with levelOpen 3, levels[0] to levels[2] become clickable, so the
			// array needs at least levelOpen entries.
			for(int i = 0; i < levelOpen; i++)
			{
				levels[i].GetComponent<BoxCollider>().enabled = true;
				levels[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			
			
			check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(check && Input.GetMouseButtonDown(0))
			{
				audio.PlayOneShot(bsound);
				
				if(hit.collider != null && hit.collider.gameObject != backBtn && hit.collider.gameObject != left && hit.collider.gameObject != rite)
				{
					loading.SetActive(true);
					
					// Any other hit is treated as a level button whose name is its number. A name
					// like "4" stores LevelNo 4, while a non-numeric name makes int.Parse throw.
					int levelNo = int.Parse(hit.collider.name);
					PlayerPrefs.SetInt("LevelNo",levelNo);
					Application.LoadLevel("GamePlay");
				}
				
				if(hit.collider.gameObject == backBtn)
				{
					audio.PlayOneShot(bsound);
					Application.LoadLevel("MainMenu");
				}
				if(hit.collider.gameObject == left)
				{
					secpart1.SetActive(false);
					lev.SetActive(true);
				}
				if(hit.collider.gameObject == rite)
				{
					secpart1.SetActive(true);
					secpart1.animation.Play();
					lev.SetActive(false);
					StartCoroutine("del");
				}
			}
		}
		
		IEnumerator del()
		{
			yield return new WaitForSeconds(1.0f);
			lev.SetActive(false);
		}
		
	} 
