using UnityEngine;
using System.Collections;

/// <summary>
/// Parking zone: each truck that enters is locked in place and the next parking spot is shown,
/// until every spot in tpark is filled.
/// </summary>
public class CollisionDetectionBikeDes : MonoBehaviour {

    public GameObject[] tpark;
    public GameObject resetPos;
    public GamePlayController gpc;
    /// <summary>
    /// Static counters outlive scene loads; they go back to 0 once all trucks are parked, or on
    /// restart or main menu.
    /// </summary>
    public static int spotIndex = 0;
    public static int parkedCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TTruck")
        {
            Debug.Log(col.gameObject.name);
            // Kinematic stops physics from moving the truck off the parked pose.
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.transform.position = resetPos.transform.position;
            col.gameObject.transform.rotation = resetPos.transform.rotation;
            col.gameObject.GetComponent<Rotation>().enabled = false;
            col.gameObject.transform.Find("Sphere").gameObject.SetActive(false);
            // parkedCount counts parked trucks; re-entering the trigger counts the same truck again.
            parkedCount++;
            // The one second delay lets the parked truck be seen before the view moves on.
            StartCoroutine(WaitThenSetParking());
            Debug.Log("b is " + parkedCount);
        }
        
    }
    IEnumerator WaitThenSetParking()
    {
        yield return new WaitForSeconds(1f);
      
            SetParking();
        
    }

    void SetParking()
    {
        // Example: with 3 spots, trucks 1 and 2 move on to the next spot and the third ends the
        // stage on the train.
        if (parkedCount == tpark.Length)
        {

            Debug.Log("Parked");
            GameObject.FindWithTag("GPC").transform.GetComponent<SetAllForLevels>().ShowTrucksOnTrain(parkedCount);
            parkedCount = 0;
            spotIndex = 0;
            PlayerPrefs.SetInt("TruckNo", 0);
            GameObject.FindWithTag("GPC").transform.GetComponent<SetAllForLevels>().trainSelected = true;
            GameObject.FindWithTag("GPUIC").transform.GetComponent<GamePlayUIController>().trainSelected = true;
            GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().SetTarget();
            GameObject.FindWithTag("GPUIC").transform.GetComponent<GamePlayUIController>().ShowControls();
        }
        else
        {
            tpark[spotIndex].gameObject.SetActive(false);
            // Needs spotIndex + 1 to be a valid index, which holds while parkedCount is below
            // tpark.Length and spotIndex stays one less than parkedCount.
            tpark[spotIndex + 1].gameObject.SetActive(true);
            spotIndex++;
            // Saved "TruckNo" moves on so AnimalSelector and the camera follow the next truck.
            PlayerPrefs.SetInt("TruckNo", PlayerPrefs.GetInt("TruckNo") + 1);
            GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().SetTarget();
            Debug.Log(")");
        }
    }
}
