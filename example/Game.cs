/*
 * Builds every scene in code through the engine's BuildScene hook, and turns each command line
 * into input state, engine frames or a text report. The constructor registers Build, loads scene 0
 * and runs its first frame. Build picks one of four builders by level number and sets loaded. A
 * command that runs a frame may make the engine load another scene, and FirstFrame then runs that
 * scene's first frame inside the same command. Input that cannot be parsed or resolved goes to
 * default, which reports it and changes nothing, while show reads scene state without running a
 * frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds each scene in code, wired as the scripts' fields and look-ups say,
/// and turns typed commands into frames, taps, touches, the back key and trigger events. Buttons
/// stand at their screen position in front of a camera at the origin; a level's world lies at
/// x 2000 and beyond, out of their way.
/// </summary>
public class Game {

	/// <summary>
	/// Set by Build each time a scene is built and cleared by FirstFrame once it has run that
	/// scene's first frame, so a scene loaded during a command starts its scripts before the
	/// command returns.
	/// </summary>
	bool loaded;

	public Game () {
		// Must be set before Engine.Load, because Load calls BuildScene directly.
		Engine.BuildScene = Build;
		Engine.Load (0);
		// Runs scene 0's Start methods before any command is read.
		FirstFrame ();
	}

	/// <summary>
	/// Runs one command line; what it shows goes to output.
	/// </summary>
	public void Command (string line, TextWriter output) {
		// Splits only at the first space, so "touch 400 300 began" gives the verb "touch" and the
		// argument "400 300 began"; an empty line gives the verb "" and falls to default.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim () : "";
		// Only the touch case reads this three-way split, but it is computed for every command.
		string[] touch = arg.Split (' ');
		float x, y, seconds;
		switch (words[0]) {
		case "click":
			GameObject target = GameObject.Find (arg);
			if (target == null) goto default;
			// The mouse goes to the object's world x and y; a button's position equals its screen
			// point, so the camera ray from that point reaches its box.
			Input.mousePosition = new Vector3 (target.transform.position.x, target.transform.position.y);
			// Engine.Frame clears mouseDown at the end of the frame, so a click lasts exactly one
			// frame.
			Input.mouseDown = true;
			Engine.Frame ();
			break;
		case "touch":
			// Needs exactly three fields: two invariant-culture numbers and a phase of began or
			// ended. For example, "touch 400 300 began" adds one Began touch at (400, 300), which
			// the frame then clears.
			if (touch.Length != 3 || !Number (touch[0], out x) || !Number (touch[1], out y) || (touch[2] != "began" && touch[2] != "ended")) goto default;
			Input.touches.Add (new Touch { position = new Vector2 (x, y), phase = touch[2] == "began" ? TouchPhase.Began : TouchPhase.Ended });
			Engine.Frame ();
			break;
		case "key":
			if (arg != "Escape") goto default;
			Input.keyDown = KeyCode.Escape;
			Engine.Frame ();
			break;
		case "trigger":
			// Takes the first VehicleControl on an active object; level trucks start hidden, so
			// this finds only a truck the game has activated.
			VehicleControl truck = (VehicleControl)UnityEngine.Object.FindObjectOfType (typeof (VehicleControl));
			GameObject other = Engine.objects.FirstOrDefault (g => g.tag == arg && g.activeInHierarchy && g.GetComponent<Collider> () != null);
			if (truck == null || other == null) goto default;
			// No overlap is tested: every behaviour on the truck gets OnTriggerEnter with the
			// other object's collider, as if the two had touched.
			truck.gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
			Engine.Frame ();
			break;
		case "wait":
			if (!Number (arg, out seconds)) goto default;
			// One frame is 1/30 s, so "wait 2" runs 60 frames and "wait 0.01" runs none; game time
			// moves by seconds times timeScale, so frames still run while timeScale is 0 but game
			// time stays put.
			for (int i = 0; i < Math.Round (seconds * 30); i++) Engine.Frame ();
			break;
		case "show":
			// With no argument, prints the scene number, the time scale, each active object with
			// its quoted TextMesh text, and every PlayerPrefs pair.
			if (arg == "") {
				output.WriteLine ("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
				foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy)) {
					TextMesh text = g.GetComponent<TextMesh> ();
					output.WriteLine ("  " + g.name + (text == null ? "" : " \"" + text.text + "\""));
				}
				output.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.keys.Select (k => k.Key + "=" + k.Value)));
				// Returns instead of breaking, because no frame ran and no scene can have loaded.
				return;
			}
			GameObject shown = GameObject.Find (arg);
			if (shown == null) goto default;
			output.WriteLine (shown.name + " position " + shown.transform.position + " rotation " + shown.transform.rotation);
			// Skips the Transform, whose position and rotation the line above has already printed.
			foreach (Component c in shown.transform.GetComponents<Component> ().Where (c => !(c is Transform)))
				output.WriteLine ("  " + c.GetType ().Name + ": " + Fields (c));
			return;
		default:
			output.WriteLine ("not done, nothing changed: " + line);
			return;
		}
		// Reached only after a case that ran frames; if one of them loaded a scene, that scene's
		// first frame runs here.
		FirstFrame ();
	}

	/// <summary>
	/// A scene that a command loaded shows, and its scripts start, in a frame of that command.
	/// </summary>
	void FirstFrame () {
		if (loaded) {
			loaded = false;
			Engine.Frame ();
		}
	}

	static bool Number (string text, out float value) {
		// The invariant culture makes "0.5" parse the same under any system locale;
		// NumberStyles.Float also accepts a sign, an exponent and surrounding spaces.
		return float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static string Fields (object o) {
		// Only public instance fields are listed, not properties, each as name=value.
		return string.Join (", ", o.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Select (f => f.Name + "=" + Value (f.GetValue (o))));
	}

	/// <summary>
	/// Unity objects are tested first, so a field holding a component or GameObject prints its name
	/// rather than being expanded. Arrays print their items in brackets, other class instances
	/// except strings print their fields in braces, and null prints as "".
	/// </summary>
	static string Value (object value) {
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is Array) return "[" + string.Join (", ", ((Array)value).Cast<object> ().Select (Value)) + "]";
		if (value != null && value.GetType ().IsClass && !(value is string)) return "{" + Fields (value) + "}";
		return value + "";
	}

	/// <summary>
	/// Levels 0 to 2 each have their own builder; every other number, negative ones included, gets
	/// the same level scene.
	/// </summary>
	void Build (int level) {
		loaded = true;
		if (level == 0) Menu ();
		else if (level == 1) TruckSelection ();
		else if (level == 2) LevelSelection ();
		else Level ();
	}

	/// <summary>
	/// With a parent, the coordinates are relative to it; every parent made here has identity
	/// rotation, so local and world positions differ only by the parent's position.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.SetParent (parent.transform);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// The box is 120 by 50 at z 10, so PlayButton at (400, 300) takes clicks from x 340 to 460 and
	/// y 275 to 325.
	/// </summary>
	static GameObject Button (string name, float x, float y, GameObject parent = null) {
		GameObject g = Make (name, x, y, 10, parent);
		g.AddComponent<BoxCollider> ().size = new Vector3 (120, 50, 1);
		return g;
	}

	/// <summary>
	/// Children of a hidden object are not in the hierarchy either, so GameObject.Find cannot reach
	/// them until the parent is shown; the object is returned so calls can be chained.
	/// </summary>
	static GameObject Hidden (GameObject g) {
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// The scene's camera, tagged MainCamera, with an AudioSource for its script's sounds.
	/// </summary>
	static GameObject MainCamera (float x = 0, float y = 0, float z = 0) {
		GameObject g = Make ("Main Camera", x, y, z);
		g.tag = "MainCamera";
		g.AddComponent<Camera> ();
		g.AddComponent<AudioSource> ();
		return g;
	}

	/// <summary>
	/// The trigger command can find pickups by tag only because each carries this 4-unit trigger
	/// box.
	/// </summary>
	static GameObject Pickup (string name, string tag, float x, float y, float z, GameObject parent = null) {
		GameObject g = Make (name, x, y, z, parent);
		g.tag = tag;
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = new Vector3 (4, 4, 4);
		return g;
	}

	static void Menu () {
		// Children are created while rateUsDialoge is active, and the dialogue is hidden last,
		// which takes yes and No out of reach along with it.
		MainMenuScene menu = MainCamera ().AddComponent<MainMenuScene> ();
		menu.Click = new AudioClip ();
		menu.PlayButton = Button ("PlayButton", 400, 300);
		menu.FeedBack = Button ("FeedBack", 200, 100);
		menu.MoreApps = Button ("MoreApps", 600, 100);
		menu.rateUsDialoge = Make ("rateUsDialoge");
		menu.yes = Button ("yes", 300, 200, menu.rateUsDialoge);
		menu.No = Button ("No", 500, 200, menu.rateUsDialoge);
		Hidden (menu.rateUsDialoge);
	}

	static void TruckSelection () {
		GameObject cam = MainCamera ();
		GunSelection shop = cam.AddComponent<GunSelection> ();
		shop.cam = cam.GetComponent<Camera> ();
		shop.buttonClick = new AudioClip ();
		shop.Guns = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// All three trucks share the point (3000, 0, 20), clear of the buttons, and are named
			// truck1 to truck3.
			GameObject truck = Make ("truck" + (i + 1), 3000, 0, 20);
			truck.AddComponent<truckRotation> ();
			truck.AddComponent<TyreMovement> ().Tyres = new[] { Make ("tyre", 1, -1, 2, truck).transform, Make ("tyre", -1, -1, 2, truck).transform };
			shop.Guns[i] = truck;
		}
		shop.left = Button ("left", 100, 240);
		shop.right = Button ("right", 700, 240);
		shop.Select = Button ("Select", 400, 80);
		shop.buyButton = Button ("buyButton", 400, 160);
		shop.backButton = Button ("backButton", 60, 440);
		shop.Locked = Make ("Locked", 400, 240);
		shop.cashDialogue = Make ("cashDialogue");
		shop.okButton = Button ("okButton", 400, 330, shop.cashDialogue);
		Hidden (shop.cashDialogue);
		shop.loading = Hidden (Make ("loading"));
		shop.txTotalSocre = Make ("money", 650, 440).AddComponent<TextMesh> ();
	}

	static void LevelSelection () {
		LevelSelectionSceneScript levels = MainCamera ().AddComponent<LevelSelectionSceneScript> ();
		levels.sound_touch = new AudioClip ();
		levels.LevelPictures = new GameObject[10];
		levels.Locks = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Five pictures to a row, 160 apart, and integer division picks the row: level1 is at
			// (80, 320), level5 at (720, 320) and level6 at (80, 160).
			levels.LevelPictures[i] = Button ("level" + (i + 1), 80 + i % 5 * 160, 320 - i / 5 * 160);
			// Each lock is a hidden child at local z -1, so it moves with its picture.
			levels.Locks[i] = Hidden (Make ("lock" + (i + 1), 0, 0, -1, levels.LevelPictures[i]));
		}
		levels.Backbutton = Button ("Backbutton", 60, 440);
		levels.loading = Hidden (Make ("loading"));
		levels.levelLockedDialogue = Hidden (Make ("levelLockedDialogue"));
	}

	static void Level () {
		// The main camera follows the world at x 2000, while the HUDCamera made below stays at the
		// origin beside the buttons.
		GameObject main = MainCamera (2000, 5, -10);
		GameController game = main.AddComponent<GameController> ();
		main.AddComponent<SmoothFollow> ();
		game.TouchSound = new AudioClip ();
		game.Fail = new AudioClip ();
		game.Win = new AudioClip ();
		game.ThiefEscaped = new Sprite { name = "ThiefEscaped" };
		game.civilianKilled = new Sprite { name = "civilianKilled" };
		game.Hcamera = Make ("HUDCamera").AddComponent<Camera> ();
		game.objectiveDialogue = Make ("objectiveDialogue");
		game.okButton = Button ("okButton", 400, 60, game.objectiveDialogue);
		Hidden (game.objectiveDialogue);
		game.Pausebutton = Button ("Pausebutton", 740, 440);
		game.PauseDialoge = Make ("PauseDialoge");
		game.ResumeButton = Button ("ResumeButton", 250, 240, game.PauseDialoge);
		game.MainMenu = Button ("MainMenu", 400, 240, game.PauseDialoge);
		game.Restart = Button ("Restart", 550, 240, game.PauseDialoge);
		Hidden (game.PauseDialoge);
		game.Gamedialoge = Make ("Gamedialoge");
		game.Gamedialoge.AddComponent<SpriteRenderer> ();
		game.Nextbutton = Button ("Nextbutton", 250, 160, game.Gamedialoge);
		game.RestartGameDailog = Button ("RestartGameDailog", 400, 160, game.Gamedialoge);
		game.Mainmenudialog = Button ("Mainmenudialog", 550, 160, game.Gamedialoge);
		game.MoneyScore = Make ("MoneyScore", 450, 300, 0, game.Gamedialoge).AddComponent<TextMesh> ();
		game.TimeScore = Make ("TimeScore", 450, 340, 0, game.Gamedialoge).AddComponent<TextMesh> ();
		Hidden (game.Gamedialoge);
		// The Siren button is set in no field, so whatever uses it must find it by name.
		Button ("Siren", 740, 360);
		game.CameraButton = Button ("CameraButton", 740, 300);
		game.InsideCamera = Hidden (Make ("InsideCamera", 2000, 2, 0));
		game.InsideCamera.AddComponent<Camera> ();
		// One hidden boost button is shared by the istrigger of all three trucks.
		GameObject boost = Hidden (Button ("boostButton", 740, 100));
		Make ("Names", 20.9f, 400).AddComponent<SpriteRenderer> ();
		Make ("Directional light").AddComponent<Light> ();
		Make ("TimerDisplay", 400, 450).AddComponent<TextMesh> ();
		game.fuelbar = Make ("timerbar", 100, 450);
		// Ten segments sit 10 units apart under timerbar, from local x 0 to 90.
		for (int i = 0; i < 10; i++) Make ("segment" + (i + 1), i * 10, 0, 0, game.fuelbar);
		GameObject hud = Make ("hudFrame", 100, 240);
		hud.transform.localScale = new Vector3 (2, 1, 1);
		hud.AddComponent<SpriteRenderer> ();
		hud.AddComponent<MultiresolutionObject> ();

		// The pickups lie ahead of the trucks' start at (2000, 0, 0), with the cylinder at z 50,
		// fuel at z 80 and z 120, and Finish at z 200.
		GameObject cylinder = Pickup ("cylinder", "cylinder", 2000, 0, 50);
		GameObject[] fuel = { Pickup ("fuel1", "fuel", 2000, 0, 80), Pickup ("fuel2", "fuel", 2000, 0, 120) };
		GameObject finish = Pickup ("Finish", "Finish", 2000, 2, 200);
		finish.GetComponent<BoxCollider> ().size = new Vector3 (40, 4, 1);
		// Finish has identity rotation, so this child lies at world (2000, -1, 210); its box is
		// not a trigger.
		GameObject spot = Make ("finishPosition", 0, -3, 10, finish);
		spot.tag = "finishPosition";
		spot.AddComponent<BoxCollider> ().size = new Vector3 (40, 1, 20);

		// Indexed by truck, so truck1 gets 2000, truck2 1000 and truck3 1600.
		float[] power = { 2000, 1000, 1600 };
		GameObject[] trucks = new GameObject[3], cams = new GameObject[3];
		game.vc = new VehicleControl[3];
		for (int i = 0; i < 3; i++) {
			GameObject truck = trucks[i] = Make ("truck" + (i + 1), 2000, 0, 0);
			game.vc[i] = truck.AddComponent<VehicleControl> ();
			game.vc[i].carSetting.carPower = power[i];
			truck.AddComponent<AudioSource> ();
			truck.AddComponent<PoliceLights> ().lights = new[] { Make ("redLight", -1, 2, 0, truck).AddComponent<Light> (), Make ("blueLight", 1, 2, 0, truck).AddComponent<Light> () };
			truck.AddComponent<BoxCollider> ().size = new Vector3 (3, 3, 6);
			truck.AddComponent<Rigidbody> ();
			truck.AddComponent<distance> ();
			truck.AddComponent<LightEnabled> ().reverseLight = new[] { Make ("reverseLight", 0, 1, -3, truck).AddComponent<Light> () };
			// Each truck's own camera sits 3 up and 8 behind it, and stays hidden until shown.
			cams[i] = Hidden (Make ("cam" + (i + 1), 0, 3, -8, truck));
			cams[i].AddComponent<Camera> ();
			istrigger pickups = truck.AddComponent<istrigger> ();
			pickups.boostButton = boost;
			pickups.Hcamera = game.Hcamera;
			pickups.Cam1 = cams[i];
			pickups.fuelBar = game.fuelbar;
			pickups.truckCollider = truck;
			pickups.fueel = fuel;
			// The truck is hidden only after its wiring is complete; its scripts do not start, and
			// the trigger command cannot find it, until the game activates it.
			Hidden (truck);
		}
		game.Truck1 = trucks[0];
		game.Truck2 = trucks[1];
		game.Truck3 = trucks[2];
		game.cam1 = cams[0];
		game.cam2 = cams[1];
		game.cam3 = cams[2];

		GameObject controls = Make ("Controls");
		RotateArrow arrows = controls.AddComponent<RotateArrow> ();
		arrows.lefttex = new Texture2D (100, 100);
		arrows.Right = new Texture2D (100, 100);
		game.ra = new[] { arrows };
		controls.AddComponent<Handbrake> ().Handbrakes = new Texture2D (100, 100);
		Make ("Counter").AddComponent<Counter> ();
		Make ("winingScript").AddComponent<winingScript> ();

		RaycastValues sensor = RaycastValues.Instance;
		GameObject car = Make ("trafficCar", 2200, 0, 0);
		car.AddComponent<Rigidbody> ().mass = 1500;
		TrafficCarController traffic = car.AddComponent<TrafficCarController> ();
		traffic.enginePower = 500;
		traffic.AreaforChangePAth = 5;
		traffic.Rayheight = 0.5f;
		traffic.distancrFromBody = sensor.distanceFromBody;
		traffic.RightSensorlength = sensor.Rightsensorlength;
		traffic.LeftSensorlength = sensor.leftSensorlength;
		traffic.RightAngle = sensor.RightAngle;
		traffic.LeftAngle = sensor.Leftangle;
		traffic.wheels = new Transform[4];
		traffic.tyre = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// The offsets place the wheels at x -1, 1, -1, 1 and z -1.5, -1.5, 1.5, 1.5, so wheel1
			// is at (-1, 0, -1.5) and wheel4 at (1, 0, 1.5).
			GameObject wheel = Make ("wheel" + (i + 1), i % 2 * 2 - 1, 0, i / 2 * 3 - 1.5f, car);
			wheel.AddComponent<WheelCollider> ();
			traffic.wheels[i] = wheel.transform;
			traffic.tyre[i] = Make ("trafficTyre", 0, 0, 0, wheel).transform;
		}
		GameObject path = Make ("trafficPath");
		path.AddComponent<PathShow> ();
		// The route leads from (2200, 0, -60) to (2260, 0, -60) to (2260, 0, 0), while the car
		// starts at (2200, 0, 0).
		traffic.target = new[] { Make ("waypoint1", 2200, 0, -60, path).transform, Make ("waypoint2", 2260, 0, -60, path).transform, Make ("waypoint3", 2260, 0, 0, path).transform };
		RaycastHiter hiter = car.AddComponent<RaycastHiter> ();
		hiter.distancrFromBody = sensor.distanceFromBody;
		hiter.SensorLength = sensor.SensorLength;
		hiter.RightAngle = sensor.RightAngle;
		hiter.LeftAngle = sensor.Leftangle;
		hiter.RightSensorlength = sensor.Rightsensorlength;
		hiter.LeftSensorlength = sensor.leftSensorlength;

		// The two route points at z 190 and z 210 lie on either side of Finish at z 200.
		Transform[] route = { Make ("route1", 1990, 0, 190).transform, Make ("route2", 1990, 0, 210).transform };
		for (int i = 0; i < 2; i++) {
			// The opponents start at z 175 and z 115 and share one route array.
			GameObject rival = Make ("opponent" + (i + 1), 1990, 0, 175 - i * 60);
			rival.AddComponent<moveTo> ().target = route;
			rival.AddComponent<NavMeshAgent> ();
			rival.AddComponent<winningPosition> ();
		}

		GameObject bar = Make ("timeBar", 100, 420);
		bar.AddComponent<Image> ();
		bar.AddComponent<timeBar> ();
	}
}
