// The start: plays the engine's part for src/TraktorSteering.cs. It builds the farm scene, fills the
// component's public fields as a scene load does, calls Start, then runs typed commands as frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Farm
{
	public const string SceneName = "FarmScene";
	public const string Usage = "commands: hold BUTTON [FRAMES] (Button0 to Button4) | tap X Y | back | hit NAME | wait FRAMES";
	static readonly string[] Buttons = { "Button0", "Button1", "Button2", "Button3", "Button4" };
	static readonly string[] Vehicles = { "Tractor", "Tractor1", "Tractor2", "Tractor3", "Harvester1", "Harvester2", "Jeep1", "Jeep2" };
	// Each tappable parked object, and the name that the tap code matches it by.
	static readonly string[,] Parked = {
		{ "TractorStanding1", "Vehicle_Tractor_01" }, { "TractorStanding2", "Vehicle_Tractor_Digger_02" },
		{ "TractorStanding3", "Vehicle_Tractor_Classic_03" }, { "TractorStanding3_1", "Vehicle_Haybaler_01" },
		{ "TractorStanding4", "Vehicle_Tractor_New_04" }, { "TractorStanding4_1", "Vehicle_Plow_01" },
		{ "TractorStanding5", "Vehicle_Harvester_Hay_01" }, { "TractorStanding6", "Vehicle_Harvester_01" },
		{ "TractorStanding7", "Vehicle_Farm_Flatbed_01" }, { "TractorStanding8", "Vehicle_Farm_Ute_03" } };
	static readonly string[] Others = { "Camera",
		"SA_Animals_Bull_Black", "SA_Animals_Cow_Brown", "SA_Animals_Bull_Brown", "SA_Animals_Cow_White",
		"SA_Animal_Horse_Black", "SA_Animal_Horse_Brown", "SA_Animal_Horse_Grey", "SA_Animal_Horse_Buckskin", "SA_Animal_Horse_Palomino",
		"SA_Animal_Chick", "SA_Animals_Rooster_Brown", "SA_Animals_Chicken_Brown", "SA_Animals_Chicken_White", "SA_Animals_Rooster_Black",
		"SA_Animals_Goat_White", "SA_Animal_Pig", "SA_Animals_Duck_White", "SA_Animals_Duck_Green", "SA_Animals_Duck_Brown",
		"SA_Animals_Sheep_White", "SA_Animals_Sheep_Black" };
	// Where a held button's finger rests: no tap target is there.
	static readonly Vector2 Finger = new Vector2(0, 0);

	public readonly TraktorSteering Steering;
	public readonly List<GameObject> Targets = new List<GameObject>();
	string held;

	/// <summary>Sets the screen, loads a fresh scene, builds it and calls Start.</summary>
	public Farm(int width, int height)
	{
		Screen.SetResolution(width, height, true);
		SceneManager.LoadScene(SceneName);
		// No button held in an earlier scene stays held.
		foreach (string button in Buttons) {
			TCKInput.SetButton(button, false);
		}
		Steering = new GameObject("Player").AddComponent<TraktorSteering>();
		foreach (FieldInfo field in Fields()) {
			GameObject obj = new GameObject(field.Name);
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue(Steering, obj);
			} else if (new[] { typeof(AudioSource), typeof(ParticleSystem), typeof(Camera), typeof(TCKButton) }.Contains(field.FieldType)) {
				field.SetValue(Steering, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(obj, null));
			}
		}
		Steering.Tractor1.AddComponent<Animation>();
		Steering.ButtonSun.gameObject.AddComponent<Animation>();
		Steering.ButtonFlower.gameObject.AddComponent<Animation>();
		Steering.Land2.transform.position = new Vector3(1000, 0, 0);
		for (int i = 0; i < Parked.GetLength(0); i++) {
			GameObject parked = (GameObject)typeof(TraktorSteering).GetField(Parked[i, 0]).GetValue(Steering);
			parked.name = Parked[i, 1];
			Targets.Add(parked);
		}
		foreach (string name in Others) {
			Targets.Add(new GameObject(name));
		}
		// A plain grid of 8 columns, 100 pixels apart, its first centre at 100, 100.
		for (int i = 0; i < Targets.Count; i++) {
			Targets[i].transform.position = new Vector3(100 + 100 * (i % 8), 100 + 100 * (i / 8), 10);
			Targets[i].AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);
		}
		Steering.SendMessage("Start");
	}

	static FieldInfo[] Fields()
	{
		return typeof(TraktorSteering).GetFields();
	}

	IEnumerable<string> Names<T>(Func<string, T, bool> pick)
	{
		return Fields().Where(f => f.FieldType == typeof(T) && pick(f.Name, (T)f.GetValue(Steering))).Select(f => f.Name);
	}

	/// <summary>The driven vehicle: the active one of Tractor to Jeep2.</summary>
	public IEnumerable<string> Driving()
	{
		return Names<GameObject>((name, obj) => Vehicles.Contains(name) && obj.activeSelf);
	}

	public IEnumerable<string> HiddenParked()
	{
		return Names<GameObject>((name, obj) => name.StartsWith("TractorStanding") && !obj.activeSelf);
	}

	/// <summary>The sounds and exhausts playing.</summary>
	public IEnumerable<string> Playing()
	{
		return Names<AudioSource>((name, sound) => sound.isPlaying).Concat(Names<ParticleSystem>((name, exhaust) => exhaust.isPlaying));
	}

	public string Status()
	{
		return string.Format(CultureInfo.InvariantCulture, "x {0:0.##} | driving {1} | parked hidden: {2} | motor pitch {3} volume {4} | playing: {5} | Land1 x {6} | Land2 x {7}",
			Steering.transform.position.x, string.Join(" ", Driving()), string.Join(" ", HiddenParked()), Steering.Motor1.pitch, Steering.Motor1.volume,
			string.Join(" ", Playing()), Steering.Land1.transform.position.x, Steering.Land2.transform.position.x);
	}

	public bool LoadedAnotherScene()
	{
		return SceneManager.GetActiveScene().name != SceneName;
	}

	/// <summary>
	/// One frame: a button held by the last command is released and its finger lifts, the given
	/// button is pressed, Update is sent with the given touches, then time moves on.
	/// </summary>
	void Frame(string press, params Touch[] touches)
	{
		if (held != null) {
			TCKInput.SetButton(held, false);
			Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = Finger });
			held = null;
		}
		if (press != null) {
			TCKInput.SetButton(press, true);
		}
		Input.touches.AddRange(touches);
		Steering.SendMessage("Update");
		// A scene change destroys this scene's objects at the end of the frame.
		if (LoadedAnotherScene()) {
			Steering.SendMessage("OnDestroy");
		}
		Time.time += Time.deltaTime;
		Input.touches.Clear();
		Input.keysHeld.Clear();
	}

	/// <summary>Runs one command as frames; false, with no frame run, if it can't be read.</summary>
	public bool Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		float x, y;
		if (words.Length == 0) {
			return false;
		}
		if (words[0] == "hold" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out frames)) && frames > 0
		    && Array.IndexOf(Buttons, words[1]) >= 0) {
			Frame(words[1], new Touch { phase = TouchPhase.Began, position = Finger });
			for (int i = 1; i < frames && !LoadedAnotherScene(); i++) {
				Frame(null, new Touch { phase = TouchPhase.Stationary, position = Finger });
			}
			held = words[1];
		} else if (words[0] == "tap" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
		    && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Frame(null, new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
			Frame(null, new Touch { phase = TouchPhase.Ended, position = new Vector2(x, y) });
		} else if (words[0] == "back" && words.Length == 1) {
			Input.keysHeld.Add(KeyCode.Escape);
			Frame(null);
		} else if (words[0] == "hit" && words.Length == 2) {
			Steering.SendMessage("OnCollisionEnter", new Collision(new GameObject(words[1])));
			Frame(null);
		} else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames) && frames > 0) {
			for (int i = 0; i < frames; i++) {
				Frame(null);
			}
		} else {
			return false;
		}
		return true;
	}

	static void Main(string[] args)
	{
		int width = args.Length == 2 ? int.Parse(args[0]) : 1920;
		int height = args.Length == 2 ? int.Parse(args[1]) : 1080;
		Farm farm = new Farm(width, height);
		Console.WriteLine("Screen " + width + " x " + height + ". Tap targets and their screen centres:");
		foreach (GameObject target in farm.Targets) {
			Console.WriteLine("  " + target.name + " " + target.transform.position.x + " " + target.transform.position.y);
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Buttons: sun y {0}, home y {1}, flower y {2}",
			farm.Steering.ButtonSun.transform.localPosition.y, farm.Steering.ButtonHome.transform.localPosition.y, farm.Steering.ButtonFlower.transform.localPosition.y));
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!farm.Run(line)) {
				Console.WriteLine(Usage);
			} else if (farm.LoadedAnotherScene()) {
				Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
				return;
			} else {
				Console.WriteLine(farm.Status());
			}
		}
	}
}
