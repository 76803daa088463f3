// The host's part, which the Unity player does in the game: builds the objects that the splash and
// game scenes hold, runs frames, and turns typed commands into the buttons' calls, printing what the
// screen shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	/// <summary>
	/// The length of a frame of game time: 1/64 s, so that frames add up to whole seconds exactly.
	/// </summary>
	public const float Frame = 1 / 64f;
	/// <summary>
	/// The name of the loaded scene.
	/// </summary>
	public static string Loaded;
	public static SplashController Splash;
	public static Text FundsText, ClockText;

	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			Show ();
		}
	}

	/// <summary>
	/// Loads the splash scene, as the player does at start.
	/// </summary>
	public static void Start () {
		Application.SceneBuilder = Build;
		Application.LoadLevel ("splash");
	}

	/// <summary>
	/// Runs the given seconds of frames.
	/// </summary>
	public static void Wait (float seconds) {
		for (int i = (int) Math.Round (seconds / Frame); i > 0; i--)
			Time.RunFrame (Frame);
	}

	static void Command (string[] words) {
		string command = words.Length > 0 ? words [0] : "";
		if (command == "wait" && words.Length > 1) {
			Wait (float.Parse (words [1]));
			return;
		}
		GameController gc = Loaded == "scene" ? GameController.gc : null;
		switch (gc == null ? "" : command) {
		case "play": gc.INPUT_Play (); break;
		case "office": gc.INPUT_NewOffice (); break;
		case "residence": gc.INPUT_NewResidence (); break;
		case "speed": gc.INPUT_GameSpeed (int.Parse (words [1])); break;
		case "follow": gc.INPUT_ProjectHighrise (); break;
		default:
			Console.WriteLine ("commands: wait S; in the game: play, office, residence, speed N, follow");
			return;
		}
		// A button press lands in a frame, and the screen shows that frame.
		Time.RunFrame (Frame);
	}

	static void Build (string scene) {
		Loaded = scene;
		if (scene == "scene")
			BuildGame ();
		else
			BuildSplash ();
	}

	static void BuildSplash () {
		Splash = new GameObject ("SplashController").AddComponent<SplashController> ();
		Splash.img1 = new GameObject ("img1").AddComponent<CanvasGroup> ();
		Splash.img2 = new GameObject ("img2").AddComponent<CanvasGroup> ();
		Splash.as1 = new GameObject ("as1").AddComponent<AudioSource> ();
		Splash.as2 = new GameObject ("as2").AddComponent<AudioSource> ();
	}

	static void BuildGame () {
		GameController gc = new GameObject ("GameController").AddComponent<GameController> ();
		gc.Ground = new GameObject ("Ground").transform;
		gc.TopFloor = NewFloor<Floor> ("TopFloor", null);
		gc.SpawnPoint = gc.TopFloor.LiftPivot;
		gc.PeoplePivot = new GameObject ("PeoplePivot");
		gc.GameStartPanel = new GameObject ("GameStartPanel");
		// Prefabs lie under an inactive object, so they never run themselves.
		Transform prefabs = new GameObject ("Prefabs").transform;
		prefabs.gameObject.SetActive (false);
		gc.PF_Residence = NewFloor<Residence> ("PF_Residence", prefabs).gameObject;
		gc.PF_Office = NewFloor<Workplace> ("PF_Office", prefabs).gameObject;
		gc.PF_Person = Child ("PF_Person", prefabs, 0);
		gc.PF_Person.AddComponent<Person> ();
		GameObject funds = new GameObject ("Funds");
		FundsText = funds.AddComponent<Text> ();
		funds.AddComponent<Funds> ();
		GameObject clock = new GameObject ("TimeClock");
		ClockText = clock.AddComponent<Text> ();
		clock.AddComponent<TimeClock> ();
	}

	/// <summary>
	/// A floor with its lift to the left and three desks apart to the right.
	/// </summary>
	static T NewFloor<T> (string name, Transform holder) where T : Floor {
		GameObject o = new GameObject (name);
		o.AddComponent<RectTransform> ();
		if (holder != null)
			o.transform.SetParent (holder);
		T floor = o.AddComponent<T> ();
		floor.LiftPivot = Child ("LiftPivot", o.transform, -30);
		floor.DoingPivot = Child ("DoingPivot", o.transform, 10);
		floor.DoingPivot2 = Child ("DoingPivot2", o.transform, 25);
		floor.DoingPivot3 = Child ("DoingPivot3", o.transform, 40);
		return floor;
	}

	static GameObject Child (string name, Transform parent, float x) {
		GameObject o = new GameObject (name);
		o.transform.SetParent (parent);
		o.transform.localPosition = new Vector3 (x, 0, 0);
		return o;
	}

	static void Show () {
		if (Loaded != "scene") {
			Console.WriteLine ("logo 1 alpha {0:0.##}, sound {1}; logo 2 alpha {2:0.##}, sound {3}; window {4}x{5}{6}",
				Splash.img1.alpha, Playing (Splash.as1), Splash.img2.alpha, Playing (Splash.as2),
				Screen.width, Screen.height, Screen.fullScreen ? ", full screen" : ", windowed");
			return;
		}
		GameController gc = GameController.gc;
		Console.WriteLine ("{0}  {1}  start panel {2}", FundsText.text, ClockText.text, gc.GameStartPanel.activeSelf ? "shown" : "hidden");
		foreach (Floor f in gc.floors)
			Console.WriteLine ("floor {0}: {1} at {2}", f.floorNumber, f is Workplace ? "office" : "residence", Where (f.transform));
		foreach (Floor f in gc.floors)
			if (f is Residence home) {
				Person p = home.Resident;
				Console.WriteLine ("resident of floor {0}: in floor {1} at {2}, work {3}", home.floorNumber, p.InFloor,
					Where (p.transform), p.Work == null ? "none" : "on floor " + p.Work.floorNumber);
			}
	}

	static string Playing (AudioSource source) {
		return source.isPlaying ? "playing" : "silent";
	}

	static string Where (Transform t) {
		return string.Format ("({0:0.##}, {1:0.##})", t.position.x, t.position.y);
	}
}
