/*
 * Reads the current level number from PlayerPrefs every frame and switches on the animal groups
 * that level uses, with levels 1 and 2 enabling the same pair and levels 3 and 4 the same trio.
 * Update only ever activates groups. Only DeactiveAll hides them.
 */
using UnityEngine;

public class AnimalSelector : MonoBehaviour {

    public GameObject twoGoatsT1;
    public GameObject twoGoatsT2;
    public GameObject fourGoatsT2;
    public GameObject twoHorsesT2;
    public GameObject fourHorsesT3;
    public GameObject fourDogsT3;
    public GameObject fiveDogsT4;
    int lvlNo;
    /// <summary>
    /// Read from PlayerPrefs in Start and in every Update, but no branch here depends on it.
    /// </summary>
    int truckNo;

	// Use this for initialization
	void Start () {

        lvlNo = PlayerPrefs.GetInt("LevelNo");
        truckNo = PlayerPrefs.GetInt("TruckNo");

	}
	
	// Update is called once per frame
	void Update () {

        // Re-reading the preference each frame lets another script change the level and have the
        // matching groups appear on the next frame without restarting this component.
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        truckNo = PlayerPrefs.GetInt("TruckNo");
        
        // A level outside 1 to 5 matches no branch, so nothing is activated and groups already
        // shown stay visible.
        if (lvlNo == 1)
        {
            twoGoatsT1.gameObject.SetActive(true);
            twoGoatsT2.gameObject.SetActive(true);

        }

        if (lvlNo == 2)
        {
            twoGoatsT1.gameObject.SetActive(true);
            twoGoatsT2.gameObject.SetActive(true);
           

        }

        if (lvlNo == 3)
        {
            twoGoatsT1.gameObject.SetActive(true);
            twoHorsesT2.gameObject.SetActive(true);
            fourDogsT3.gameObject.SetActive(true);
            

        }

        if (lvlNo == 4)
        {
            twoGoatsT1.gameObject.SetActive(true);
            twoHorsesT2.gameObject.SetActive(true);
            fourDogsT3.gameObject.SetActive(true);
           

        }

        if (lvlNo == 5)
        {
            twoGoatsT1.gameObject.SetActive(true);
            fourGoatsT2.gameObject.SetActive(true);
            fourHorsesT3.gameObject.SetActive(true);
            fiveDogsT4.gameObject.SetActive(true);
            

        }

        

	}

    /// <summary>
    /// Hides all seven groups. Because Update runs every frame, groups for the still-stored level
    /// are switched back on at the next Update unless "LevelNo" has changed first.
    /// </summary>
    public void DeactiveAll()
    {
        twoGoatsT1.gameObject.SetActive(false);
        twoGoatsT2.gameObject.SetActive(false);
        fourGoatsT2.gameObject.SetActive(false);
        twoHorsesT2.gameObject.SetActive(false);
        fourHorsesT3.gameObject.SetActive(false);
        fourDogsT3.gameObject.SetActive(false);
        fiveDogsT4.gameObject.SetActive(false);
    }
}
