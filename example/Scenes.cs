// The game's scenes, built in code as the editor's scene files would hold them: plain objects with
// the scripts of src/ on them and their fields wired. Click cameras sit at x = y = 0 looking along
// +z, with the buttons (boxes) in front of everything else.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order of registration fixes the scene indexes used by LoadLevel(int) and loadedLevel:
	/// MainMenu 0, VehicleSelection 1, LevelSelection 2, GamePlay 3. MainMenu builds no objects.
	/// </summary>
	public static void Register ()
	{
		Add("MainMenu", () => { });
		Add("VehicleSelection", BuildVehicleSelection);
		Add("LevelSelection", BuildLevelSelection);
		Add("GamePlay", BuildGamePlay);
	}

	static void Add (string name, System.Action build)
	{
		Engine.AddScene(name, () => { Engine.Print("-- scene " + name); build(); });
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to it; with a null
		// parent they are world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Box (string name, Transform parent, float x, float y, float z, float sx, float sy, float sz, bool trigger = false)
	{
		GameObject go = Make(name, parent, x, y, z);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return go;
	}

	// A 40 x 40 pixel button, 10 units in front of its click camera.
	static GameObject Button (string name, Transform parent, float x, float y)
	{
		// Local z 10: a HUD button under the camera at z -1000 ends up at world z -990.
		GameObject button = Box(name, parent, x, y, 10, 40, 40, 1);
		button.AddComponent<SpriteRenderer>();
		return button;
	}

	static GameObject Hidden (GameObject go)
	{
		// Returns its argument, so it can wrap a Make inline.
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static Camera ClickCamera (string name, float z)
	{
		// With no parent, the camera's x and y are 0 in world space, so Commands.ScreenPoint can
		// use an object's world x and y as its pixel.
		return Make(name, null, 0, 0, z).AddComponent<Camera>();
	}

	static void BuildLevelSelection ()
	{
		// The MainCamera tag lets Camera.main find this camera.
		ClickCamera("MainCamera", 0).gameObject.tag = "MainCamera";
		GameObject menu = new GameObject("LevelSelection");
		menu.AddComponent<AudioSource>();
		LevelSelection script = menu.AddComponent<LevelSelection>();
		script.bsound = Clip("button");
		script.backBtn = Button("backBtn", null, 60, 420);
		script.left = Button("left", null, 60, 240);
		script.rite = Button("rite", null, 740, 240);
		// Hidden at the start; z 20 puts it behind the buttons at z 10.
		script.loading = Hidden(Make("loading", null, 400, 240, 20));
		script.lev = Make("lev", null, 0, 0, 0);
		script.secpart1 = Make("secpart1", null, 0, 0, 0);
		script.secpart1.AddComponent<Animation>();
		script.levels = new GameObject[10];
		// Buttons "1" to "10" sit in one row at y 240, with x = 160 + (i % 5) * 120. The first
		// five go under lev and the rest under secpart1, so i 0 and i 5 both sit at x 160, and i 4
		// at x 640.
		for (int i = 0; i < 10; i++)
		{
			// Locked: the collider is off and the sprite is the lock.
			script.levels[i] = Button((i + 1).ToString(), (i < 5 ? script.lev : script.secpart1).transform, 160 + i % 5 * 120, 240);
			script.levels[i].GetComponent<BoxCollider>().enabled = false;
		}
		// Turned off after its buttons are added, so levels 6 to 10 start out of the hierarchy
		// while lev's five stay active.
		script.secpart1.SetActive(false);
	}

	static void BuildVehicleSelection ()
	{
		ClickCamera("MainCamera", 0).gameObject.tag = "MainCamera";
		excavatorselectionscript script = new GameObject("VehicleSelection").AddComponent<excavatorselectionscript>();
		// Left, right and select are in no field of the script; they exist as named colliders to
		// click.
		Button("left", null, 60, 240);
		Button("right", null, 740, 240);
		Button("select", null, 400, 40);
		script.buy = Button("buy", null, 400, 120);
		script.cashdialog = Hidden(Make("cashdialog", null, 0, 0, 0));
		// The ok button is a child of the hidden cash dialog, so it is inactive in the hierarchy
		// until the dialog is shown; at z 5 it is nearer the camera than the other buttons.
		Box("okbutton", script.cashdialog.transform, 400, 300, 5, 40, 40, 1);
		script.price = Make("price", null, 400, 400, 10).AddComponent<TextMesh>();
		script.cash = Make("cash", null, 700, 440, 10).AddComponent<TextMesh>();
		script.yellow = Make("yellow", null, 400, 240, 50);
		script.red = Make("red", null, 400, 240, 50);
		script.yellow.AddComponent<rotationexcavator>();
		script.red.AddComponent<rotationexcavator>();
		script.yelowbusbar = Make("yelowbusbar", null, 400, 200, 10);
		script.whitebusbar = Make("whitebusbar", null, 400, 200, 10);
		script.materials = new Material[45];
		for (int i = 0; i < 45; i++)
			script.materials[i] = new Material();
		script.mat1 = new Material();
		script.mat2 = new Material();
	}

	// The HUD pads that every CarController reads, set while GamePlay is built.
	static Camera hud;
	/// <summary>
	/// Static so that Vehicle can read them; BuildGamePlay assigns them before its first Vehicle
	/// call, and each GamePlay load replaces them.
	/// </summary>
	static GameObject gas, brake, gear, joystick, horn, cameraButton, innerCamera;
	static GamePlayController gpc;

	static GameObject Vehicle (string name, string tag, float x, float z)
	{
		// A solid 2 x 1 x 4 box centred 1 unit up, its long side along z.
		GameObject vehicle = Box(name, null, x, 1, z, 2, 1, 4);
		vehicle.tag = tag;
		vehicle.AddComponent<Rigidbody>().mass = 2000;
		vehicle.AddComponent<AudioSource>();
		CarController car = vehicle.AddComponent<CarController>();
		car.enginePower = 500;
		car.hcamera = hud;
		car.GasPad = gas;
		car.BreakPad = brake;
		car.GearPad = gear;
		car.joystick = joystick;
		car.hornButton = horn;
		car.cameraS = cameraButton;
		car.inerCam = innerCamera;
		car.gearForward = new Sprite();
		car.gearReverse = new Sprite();
		car.joyForward = new Sprite();
		car.joyReverse = new Sprite();
		car.hornSound = Clip("horn");
		car.sound_carIdle = Clip("carIdle");
		car.sound_raceUp = Clip("raceUp");
		car.wheels = new Transform[4];
		car.tyre = new Transform[4];
		car.frdisks = new Transform[2];
		// Even indexes are on the left (x -1) and odd ones on the right (x +1); 0 and 1 sit at z
		// 1.5, 2 and 3 at z -1.5, all half a unit below the body's centre.
		for (int i = 0; i < 4; i++)
		{
			// Wheels 0 and 1 are the front ones.
			GameObject wheel = Make("wheel" + i, vehicle.transform, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f);
			wheel.AddComponent<WheelCollider>();
			car.wheels[i] = wheel.transform;
			car.tyre[i] = Make("tyre", wheel.transform, 0, 0, 0).transform;
			// Only the two front wheels get a disk, filling frdisks[0] and [1].
			if (i < 2)
				car.frdisks[i] = Make("disk", wheel.transform, 0, 0, 0).transform;
		}
		vehicle.AddComponent<Rotation>();
		return vehicle;
	}

	static GameObject[] Spots (string name, Transform parent, int count, float x, float y, float z, float step)
	{
		GameObject[] spots = new GameObject[count];
		for (int i = 0; i < count; i++)
			spots[i] = Box(name + (i + 1), parent, x, y, z + step * i, 4, 1, 4, true);
		return spots;
	}

	static GameObject[] Points (string name, float x, float y, params float[] zs)
	{
		GameObject[] points = new GameObject[zs.Length];
		for (int i = 0; i < zs.Length; i++)
			points[i] = Make(name + (i + 1), null, x, y, zs[i]);
		return points;
	}

	// The track runs along +z. The city start is at z 0, with its station at z 100; the farm start
	// is at z 300, with its station at z 400.
	static void BuildGamePlay ()
	{
		hud = ClickCamera("HUDCamera", -1000);
		Transform h = hud.transform;
		GameObject controls = Make("controls", h, 0, 0, 0);
		GameObject controls2 = Make("controls2", h, 0, 0, 0);
		GameObject trainControls = Make("trainControls", h, 0, 0, 0);
		gas = Button("gas", controls.transform, 730, 60);
		brake = Button("brake", controls.transform, 620, 60);
		gear = Button("gear", controls.transform, 700, 140);
		joystick = Button("joystick", controls.transform, 60, 140);
		horn = Button("horn", controls2.transform, 400, 440);
		cameraButton = Button("camera", controls2.transform, 460, 440);
		GameObject pause = Button("pause", controls2.transform, 760, 440);
		GameObject btnFly = Button("btnFly", trainControls.transform, 560, 60);
		GameObject r1 = Make("r1", trainControls.transform, 0, 0, 0);
		GameObject l1 = Make("l1", trainControls.transform, 0, 0, 0);
		GameObject btnRight = Button("btnRight", r1.transform, 760, 200);
		GameObject btnLeft = Button("btnLeft", l1.transform, 640, 200);
		GameObject forwardobj = Make("forwardobj", trainControls.transform, 560, 120, 10);
		GameObject back = Hidden(Make("Back", trainControls.transform, 560, 120, 10));
		GameObject breakText = Hidden(Make("breakText", h, 400, 300, 10));
		GameObject btnGate = Make("btnGate", h, 300, 440, 10);

		GameObject mainCamera = Make("MainCamera", null, 0, 6, -10);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();
		innerCamera = Hidden(Make("innerCamera", mainCamera.transform, 0, 0, 0));
		innerCamera.AddComponent<Camera>();

		// Ground and track are both centred at z 500 and 1200 long, so they span z -100 to 1100;
		// the track's top is at y 0.5.
		Box("ground", null, 0, -0.5f, 500, 400, 1, 1200).tag = "ground";
		Box("track", null, 0, 0.25f, 500, 4, 0.5f, 1200).tag = "trackTrain";
		// Trigger zones along the track: tunnel at z 40, showtext at 60, start at 75 and end at
		// 500.
		Box("tunnel", null, 0, 3, 40, 8, 6, 10, true).tag = "innerCamera";
		Box("showtext", null, 0, 1.5f, 60, 6, 3, 2, true);
		Box("start", null, 0, 1.5f, 75, 6, 3, 2, true);
		Box("end", null, 0, 1.5f, 500, 6, 3, 2, true);
		Box("stone", null, 30, 1, 50, 2, 2, 2).tag = "Stone";

		GameObject levelController = new GameObject("LevelController");
		levelController.tag = "GPC";
		levelController.AddComponent<AudioSource>();
		// The four scripts share one object; TimeController finds GamePlayController with
		// GetComponent on its own object, so they must stay together.
		gpc = levelController.AddComponent<GamePlayController>();
		SetAllForLevels setAll = levelController.AddComponent<SetAllForLevels>();
		AnimalSelector animals = levelController.AddComponent<AnimalSelector>();
		TimeController clock = levelController.AddComponent<TimeController>();
		gpc.failSound = Clip("fail");
		gpc.winSound = Clip("win");

		// Twenty long and centred at z 0, the train spans z -10 to 10, covering the on-train spots
		// at -7.5 to 7.5.
		GameObject train = Box("Train", null, 0, 1.5f, 0, 3, 1, 20);
		train.tag = "Player";
		// Kinematic, so forces and collisions do not move it.
		train.AddComponent<Rigidbody>().isKinematic = true;
		train.AddComponent<AudioSource>();
		PlaneControl drive = train.AddComponent<PlaneControl>();
		// Disabled at the start: Engine's passes skip disabled scripts, so neither its Start nor
		// its Update runs until it is enabled.
		drive.enabled = false;
		drive.MaxSpeed = 10;
		drive.hCamera = hud;
		drive.innerCamera = innerCamera.GetComponent<Camera>();
		drive.btnFly = btnFly;
		drive.btnLeft = btnLeft;
		drive.btnRight = btnRight;
		drive.btnPause = pause;
		drive.r1 = r1;
		drive.l1 = l1;
		drive.forward = new Sprite();
		drive.reverse = new Sprite();
		drive.breakText = breakText;
		drive.forwardobj = forwardobj;
		drive.Back = back;
		drive.joystick = joystick;
		drive.HornSound = Clip("trainHorn");
		train.AddComponent<DetectionTrain>();
		train.AddComponent<SwsCamera>();
		Make("follower", null, 0, 9, 0).AddComponent<FollowTarget>().target = train.transform;

		GameObject[] trucks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Trucks stand at x 10 and z 0, 8, 16 and 24, the same points as refParksCity.
			trucks[i] = Vehicle("Truck" + (i + 1), "TTruck", 10, 8 * i);
			Hidden(Make("Sphere", trucks[i].transform, 0, 2, 0));
			HurdleDetection hurdle = trucks[i].AddComponent<HurdleDetection>();
			hurdle.gpc = gpc;
			hurdle.collisionSound = Clip("crash");
		}
		// Only Truck1 gets a renderer with 11 materials and the shift script.
		trucks[0].AddComponent<MeshRenderer>().materials = new Material[11];
		for (int i = 0; i < 11; i++)
			trucks[0].renderer.materials[i] = new Material();
		trucks[0].AddComponent<shift>().t = trucks[0];
		animals.twoGoatsT1 = Hidden(Make("twoGoatsT1", trucks[0].transform, 0, 1, 0));
		animals.twoGoatsT2 = Hidden(Make("twoGoatsT2", trucks[1].transform, 0, 1, 0));
		animals.fourGoatsT2 = Hidden(Make("fourGoatsT2", trucks[1].transform, 0, 1, 0));
		animals.twoHorsesT2 = Hidden(Make("twoHorsesT2", trucks[1].transform, 0, 1, 0));
		animals.fourHorsesT3 = Hidden(Make("fourHorsesT3", trucks[2].transform, 0, 1, 0));
		animals.fourDogsT3 = Hidden(Make("fourDogsT3", trucks[2].transform, 0, 1, 0));
		animals.fiveDogsT4 = Hidden(Make("fiveDogsT4", trucks[3].transform, 0, 1, 0));
		follow.selectedPlayer = new[] { train, trucks[0], trucks[1], trucks[2], trucks[3] };

		// On the train: display trucks, cargo supports, and the loading spots of levels 1, 3 and 5.
		setAll.playerTrain = train;
		setAll.allTrucks = trucks;
		setAll.trucksOnTrain = Make("trucksOnTrain", train.transform, 0, 0, 0);
		for (int i = 0; i < 4; i++)
			Hidden(Make("truckOnTrain" + (i + 1), setAll.trucksOnTrain.transform, 0, 1.5f, -7.5f + 5 * i));
		setAll.cargoPartSupport = new[] { Make("cargoPartSupport1", train.transform, 0, 1, -5), Make("cargoPartSupport2", train.transform, 0, 1, 5) };
		setAll.parkingsOnTrain = Make("parkingsOnTrain", train.transform, 0, 0, 0);
		GameObject[][] loading = new GameObject[3][];
		// Four parking groups are made, but only the first three get spots, starting at z -7.5 and
		// 5 apart: parkings1 gets two, parkings2 three and parkings3 four. parkings4 stays empty,
		// so loading has three slots.
		for (int group = 0; group < 4; group++)
		{
			GameObject parkings = Hidden(Make("parkings" + (group + 1), setAll.parkingsOnTrain.transform, 0, 0, 0));
			if (group == 3)
				continue;
			loading[group] = Spots("spot", parkings.transform, group + 2, 0, 1.5f, -7.5f, 5);
			foreach (GameObject spot in loading[group])
			{
				CollisionDetectionBikeDes parking = spot.AddComponent<CollisionDetectionBikeDes>();
				parking.tpark = loading[group];
				parking.resetPos = Make("resetPos", spot.transform, 0, 0, 0);
				// Every spot's tpark is the array of its own group, and only each group's first
				// spot starts active.
				spot.SetActive(spot == loading[group][0]);
			}
		}
		setAll.trainPosRefCity = Make("trainPosRefCity", null, 0, 1.5f, 0);
		setAll.trainPosRefFarm = Make("trainPosRefFarm", null, 0, 1.5f, 300);
		// City references sit around z 0 and farm ones around z 300: the farm's 292.5 and 297.5
		// are the city's -7.5 and -2.5 moved 300 along.
		setAll.refParksOnTrainCity = Points("refParksOnTrainCity", 0, 3, -7.5f, -2.5f, 2.5f);
		setAll.refParksOnTrainFarm = Points("refParksOnTrainFarm", 0, 3, 292.5f, 297.5f);
		setAll.refParksCity = Points("refParksCity", 10, 1, 0, 8, 16, 24);
		setAll.refParksFarm = Points("refParksFarm", 10, 1, 300, 308, 316);

		// Level roots: the stations of levels 1, 3 and 5, the unloading spots of levels 2 and 4.
		gpc.levelObjects = Make("levelObjects", null, 0, 0, 0);
		GameObject[][] unloading = new GameObject[5][];
		// Odd levels get a station trigger at z 100 (levels 1 and 5) or z 400 (level 3). Even
		// levels get unloading spots at x 20: level 2 has two at z 300 and 310, level 4 three at z
		// 0, 10 and 20. Slots 0, 2 and 4 of unloading stay null.
		for (int level = 1; level <= 5; level++)
		{
			Transform root = Make("level" + level, gpc.levelObjects.transform, 0, 0, 0).transform;
			if (level % 2 == 1)
			{
				float z = level == 3 ? 400 : 100;
				ParkingTruck station = Box("station", root, 0, 1.5f, z, 6, 3, 4, true).AddComponent<ParkingTruck>();
				station.resetPos = Make("stationStop", root, 0, 1.5f, z);
				station.playerTrain = train;
				station.gpc = gpc;
				continue;
			}
			unloading[level - 1] = Spots("unload", root, level == 2 ? 2 : 3, 20, 1, level == 2 ? 300 : 0, 10);
			foreach (GameObject spot in unloading[level - 1])
			{
				CollisionDetectionBikeUnload parking = spot.AddComponent<CollisionDetectionBikeUnload>();
				parking.tpark = unloading[level - 1];
				parking.resetPos = Make("resetPos", spot.transform, 0, 0, 0);
				parking.gpc = gpc;
				spot.SetActive(spot == unloading[level - 1][0]);
			}
		}

		GameObject ui = new GameObject("UIController");
		ui.tag = "GPUIC";
		GamePlayUIController gpui = ui.AddComponent<GamePlayUIController>();
		gpui.audioSource = ui.AddComponent<AudioSource>();
		gpui.clip = Clip("typing");
		gpui.btnPress = Clip("button");
		gpui.controls = controls;
		gpui.controls2 = controls2;
		gpui.trainControls = trainControls;
		gpui.allPanels = Make("allPanels", null, 0, 0, 0);
		// All five panels start hidden under allPanels, which the controller and the UI controller
		// share.
		foreach (string panel in new[] { "pausePanel", "failPanel", "winPanel", "sparePanel", "missionPanel" })
			Hidden(Make(panel, gpui.allPanels.transform, 0, 0, 0));
		gpui.lvlsImages = Make("lvlsImages", null, 0, 0, 0);
		for (int i = 1; i <= 5; i++)
			Hidden(Make("lvlImage" + i, gpui.lvlsImages.transform, 0, 0, 0));
		gpui.missionText = Make("missionText", null, 0, 0, 0).AddComponent<Text>();
		gpui.allTrucks = trucks;
		gpui.tc = clock;
		gpui.scriptSetAll = setAll;
		gpui.gpc = gpc;
		PauseButtonRay pauseRay = ui.AddComponent<PauseButtonRay>();
		pauseRay.cam = hud;
		pauseRay.pauseBtn = pause;
		pauseRay.gpuic = gpui;
		gpc.allPanels = gpui.allPanels;
		gpc.gpuiScript = gpui;

		// The van and its delivery spots, where the ice-cream boy walks to it.
		GameObject van = Vehicle("Van", "vanplayer", 50, 0);
		// Two van spots sit at x 50, z 20 and 30, each with a stop point at the same place; the
		// ice-cream boy waits hidden 6 units to the side of the first.
		GameObject[] vanSpots = Spots("vanSpot", null, 2, 50, 1, 20, 10);
		GameObject[] vanStops = Points("vanStop", 50, 1, 20, 30);
		GameObject icecreamBoy = Hidden(Make("icecreamBoy", null, 56, 1, 20));
		icecreamBoy.AddComponent<MoveToTarget>().targetToMove = van.transform;
		foreach (GameObject spot in vanSpots)
		{
			ParkingInside parking = spot.AddComponent<ParkingInside>();
			parking.tpark = vanSpots;
			parking.resetPos = vanStops;
			parking.icecreamBoy = icecreamBoy;
			parking.gameControls = controls;
			parking.gpc = gpc;
		}
		// Only the first van spot starts active.
		vanSpots[1].SetActive(false);

		GameObject gate = Make("gate", null, 40, 1, 60);
		GateOpener opener = gate.AddComponent<GateOpener>();
		opener.btnGate = btnGate;
		opener.x = -80;
		opener.y = 0;
		TargetPod arrow = Make("arrow", null, 0, 10, 0).AddComponent<TargetPod>();
		// Each level's arrow targets its own group: the loading groups for levels 1, 3 and 5, and
		// the unloading spots of levels 2 and 4.
		arrow.arrowTargetL1 = loading[0];
		arrow.arrowTargetL2 = unloading[1];
		arrow.arrowTargetL3 = loading[1];
		arrow.arrowTargetL4 = unloading[3];
		arrow.arrowTargetL5 = loading[2];
		GameObject marker = Make("marker", null, 10, 3, 0);
		marker.AddComponent<MeshRenderer>();
		marker.AddComponent<ChangeColor>().target = marker;
		GameObject ambient = Make("ambient", null, 0, 0, 0);
		ambient.AddComponent<AudioSource>().clip = Clip("ambient");
		ambient.AddComponent<s>();
	}
}
