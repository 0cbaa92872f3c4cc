/*
 * Sets up a level from the LevelNo preference: it places the train at a city or farm reference
 * point, places trucks on the train or at parking spots, and writes TruckNo. Start runs Starter,
 * which runs SetterForAll, and then freezes every truck with TruckStatic. Only the TruckNo chosen
 * here is later released by SmoothFollow.SetTarget.
 */
using UnityEngine;

public class SetAllForLevels : MonoBehaviour {

	//drive cars allocate
	public GameObject[] allTrucks;

	//Parkings References on train
	public GameObject[] refParksOnTrainFarm;
	public GameObject[] refParksOnTrainCity;

	//Parkings References on city/farm
	public GameObject[] refParksFarm;
	public GameObject[] refParksCity;

	public GameObject parkingsOnTrain;
	public GameObject playerTrain;


	//train positions while starting
	public GameObject trainPosRefCity;
	public GameObject trainPosRefFarm;
	public GameObject trucksOnTrain;
	public GameObject[] cargoPartSupport;

	public Canvas TrainCanvas;
	public Canvas gameCanvas;
	public GamePlayUIController gpuicScript;
	public bool trainSelected;
	public bool truckSelected;
	int lvlNo;
	int truckNo;

	void Start () {
		Starter();
		TruckStatic();
	}

	public void Starter()
	{
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		truckNo = PlayerPrefs.GetInt("TruckNo");
		// If truckSelected is set, it wins: trainSelected is cleared, so the second branch is
		// skipped.
		if(truckSelected)
		{
			trainSelected = false;
			TrainStatic();
		}
		if(trainSelected)
		{
			truckSelected = false;
			TruckStatic();
		}
		SetterForAll();
	}
	
	// Update is called once per frame
	void Update () {
		 // Re-reads both preferences every frame, so the other methods see the latest values.
		 lvlNo = PlayerPrefs.GetInt("LevelNo");
		 truckNo = PlayerPrefs.GetInt("TruckNo");
	}

	public void SetterForAll()
	{
		Debug.Log ("Setting all from setter");
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		truckNo = PlayerPrefs.GetInt("TruckNo");
		// Needs at least four children under parkingsOnTrain; all of them are hidden before a
		// level turns one back on. Levels other than 1 to 5 stop after this step.
		for(int i=0; i<4; i++)
		{
			parkingsOnTrain.transform.GetChild(i).gameObject.SetActive(false);
		}
		if(lvlNo == 1)
		{
			SetTrainPosCity();
			truckSelected = true;
			// TruckNo is used as an index into SmoothFollow.selectedPlayer; levels 1, 3 and 5
			// write 1, level 2 writes 2 and level 4 writes 3.
			PlayerPrefs.SetInt("TruckNo", 1);
			TruckParkingOn();
		}
		if(lvlNo == 2)
		{
			SetTrainPosFarm();
			PlayerPrefs.SetInt("TruckNo", 2);
			// The trucks are shown first and then moved onto the train's farm slots.
			HideTrucksOnTrain(2);
			SetTrucksOnTrainFarm(2);
			TruckStatic();
			truckSelected = true;
			Debug.Log (" lvl2 from setter");
		}
		if(lvlNo == 3)
		{
			SetTrainPosFarm();
			SetTrucksToFarm(3);
			truckSelected = true;
			PlayerPrefs.SetInt("TruckNo", 1);
			TruckParkingOn();
			Debug.Log (" lvl3 from setter");
		}
		if(lvlNo == 4)
		{
			SetTrainPosCity();
			PlayerPrefs.SetInt("TruckNo", 3);
			HideTrucksOnTrain(3);
			SetTrucksOnTrainCity(3);
			TruckStatic();
			truckSelected = true;
			Debug.Log (" lvl4 from setter");
		}
		if(lvlNo == 5)
		{
			SetTrainPosCity();
			SetTrucksToCity(4);
			truckSelected = true;
			PlayerPrefs.SetInt("TruckNo", 1);
			TruckParkingOn();
			Debug.Log (" lvl5 from setter");
		}
	}

	public void TruckParkingOn()
	{
		// Level 1 uses child 0, level 3 child 1 and level 5 child 2; the other levels show none.
		if(lvlNo == 1){
			parkingsOnTrain.transform.GetChild(0).gameObject.SetActive(true);
		}
		if(lvlNo == 3){
			parkingsOnTrain.transform.GetChild(1).gameObject.SetActive(true);
		}
		if(lvlNo == 5){
			parkingsOnTrain.transform.GetChild(2).gameObject.SetActive(true);
		}
	}
	public void TruckStatic()
	{
		for(int i=0; i<allTrucks.Length; i++)
		{
			// Kinematic bodies are not moved by physics, and disabling Rotation stops steering
			// input.
			allTrucks[i].gameObject.rigidbody.isKinematic = true;
			allTrucks[i].transform.GetComponent<Rotation>().enabled = false;
		}
	}
	public void TrainStatic()
	{
		playerTrain.transform.GetComponent<PlaneControl>().enabled = false;
	}
	/// <summary>
	/// Reverses HideTrucksOnTrain; it needs noOfTrucks children and trucks, plus two
	/// cargoPartSupport entries.
	/// </summary>
	public void ShowTrucksOnTrain(int noOfTrucks)
	{
		for(int i=0; i<noOfTrucks; i++)
		{
			trucksOnTrain.transform.GetChild(i).gameObject.SetActive(true);
			allTrucks[i].gameObject.SetActive(false);
		}
		for(int i=0; i<2; i++)
		{
			cargoPartSupport[i].gameObject.SetActive(false);
		}
	}
	public void SetTrainPosCity()
	{
		playerTrain.transform.position = trainPosRefCity.transform.position;
		playerTrain.transform.rotation = trainPosRefCity.transform.rotation;
	}
	public void SetTrainPosFarm()
	{
		playerTrain.transform.position = trainPosRefFarm.transform.position;
		playerTrain.transform.rotation = trainPosRefFarm.transform.rotation;
	}
	public void SetTrucksOnTrainFarm(int noOfTrucks)
	{
		// The truck at index i takes slot i, so the reference array needs at least noOfTrucks
		// entries.
		for(int i=0; i<noOfTrucks;i++)
		{
			allTrucks[i].transform.position = refParksOnTrainFarm[i].transform.position;
			allTrucks[i].transform.rotation = refParksOnTrainFarm[i].transform.rotation;
		}
	}
	public void SetTrucksOnTrainCity(int noOfTrucks)
	{
		for(int i=0; i<noOfTrucks;i++)
		{
			allTrucks[i].transform.position = refParksOnTrainCity[i].transform.position;
			allTrucks[i].transform.rotation = refParksOnTrainCity[i].transform.rotation;
		}
	}
	public void SetTrucksToFarm(int noOfTrucks)
	{
		for(int i=0; i<noOfTrucks;i++)
		{
			allTrucks[i].transform.position = refParksFarm[i].transform.position;
			allTrucks[i].transform.rotation = refParksFarm[i].transform.rotation;
		}
	}
	public void SetTrucksToCity(int noOfTrucks)
	{
		for(int i=0; i<noOfTrucks;i++)
		{
			allTrucks[i].transform.position = refParksCity[i].transform.position;
			allTrucks[i].transform.rotation = refParksCity[i].transform.rotation;
		}
	}
	public void HideTrucksOnTrain(int noOfTrucks)
	{
		for(int i=0; i<noOfTrucks;i++)
		{
			trucksOnTrain.transform.GetChild(i).gameObject.SetActive(false);
			allTrucks[i].gameObject.SetActive(true);
		}
		for(int i=0; i<2; i++)
		{
			cargoPartSupport[i].gameObject.SetActive(true);
		}
	}
}//script ends
