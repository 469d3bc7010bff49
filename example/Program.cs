// The start: a host that does the engine's part for the three scripts. It builds a level's scene
// (what the engine's scene file would hold), runs the frames of the engine stand-in and takes the
// player's input as typed commands, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame advances 1/30 s of unscaled time, and Engine.Frame multiplies it by
	/// Time.timeScale. While a script holds timeScale at 0, frames still run, but scaled time and
	/// Invoke timers stand still.
	/// </summary>
	const float FrameSeconds = 1f / 30;
	/// <summary>
	/// The current level's HUD script, or null while level 0 is loaded. Build sets it last, so it
	/// is non-null only once the scene is complete. Execute compares it across a frame to tell
	/// whether that frame loaded a level.
	/// </summary>
	public static CarMain1 Hud;

	static Program()
	{
		// An 800 by 480 screen turns the pads' screen fractions into pixels. Engine.Load calls
		// Build for every level, including one that a script asks for with Application.LoadLevel.
		Screen.width = 800;
		Screen.height = 480;
		Engine.BuildLevel = Build;
	}

	public static void Main()
	{
		string line;
		// Reads until the end of input. A command that throws is reported and the loop goes on,
		// and any state the command changed before the throw is kept.
		while ((line = Console.ReadLine()) != null)
		{
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	// Every command but state and screen runs one frame once it has taken effect (and the first
	// frame of a level that it loads), then prints what changed.
	public static void Execute(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		var before = State();
		switch (words[0])
		{
			// Loads at once, before Hud is read below. The one frame that follows is therefore the
			// new level's first frame and runs its Start methods.
			case "level": Engine.Load(int.Parse(words[1])); break;
			case "wait":
				// The frame after the switch is the last one, so this loop runs one fewer. For
				// example, wait 2.1 is 63 frames: 62 here and 1 below. Wait 0.01 rounds to 0
				// frames here and still gets that one frame.
				for (int n = (int)Math.Round(Number(words[1]) * 30); n > 1; n--)
					Engine.Frame(FrameSeconds);
				break;
			case "click":
				// GUI.drawn holds what the last frame's OnGUI drew, matched here by style name.
				// The click lands at the centre of the last such button. The next frame's
				// GUI.Button uses it up, or it is dropped at that frame's end if no button
				// contains it.
				var button = GUI.drawn.LastOrDefault(d => d.kind == "Button" && d.name == words[1]);
				if (button == null)
					Console.WriteLine("no button " + words[1] + " on the screen");
				else
					GUI.click = new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
				break;
			case "touch":
				// Replaces all touches with one at the centre of each named pad's screen rect, so
				// brake is touched at (600, 72). The touches stay for later frames until the next
				// touch command, and touch with no names lifts them all. A name that is not a pad
				// throws, and Main reports it.
				Input.touches = words.Skip(1).Select(name => (Named(name).GetComponent(typeof(GUITexture)) as GUITexture).GetScreenRect())
					.Select(r => new Touch { position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) }).ToList();
				break;
			// Only x is set, and it stays until the next tilt command.
			case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0, 0); break;
			case "key":
				// Keys joined by + are down together, for this command's frames only, since they
				// are cleared once the frames below have run. Enum.Parse throws on a name that
				// KeyCode lacks.
				foreach (var key in words[1].Split('+'))
					Input.keys.Add(Enum.Parse<KeyCode>(key));
				break;
			case "hit":
				// FindWithTag finds only active objects, so an inactive point cannot be hit this
				// way. The collision goes to the selected car's behaviours, with the target as
				// Collision.gameObject.
				var target = GameObject.FindWithTag(words[1]);
				if (target && Hud)
					Engine.Collide(Hud.getSelectedCar().gameObject, target);
				else
					Console.WriteLine("no active " + words[1]);
				break;
			case "speed":
				var car = Hud.getSelectedCar();
				// CarControl.Speed reads the magnitude of this velocity. It stays until a script
				// or another command changes it.
				car.rigidbody.velocity = car.transform.forward * Number(words[1]);
				break;
			case "set":
				// A value that parses as an int is stored as an int and anything else as a string,
				// so set Arrested False stores the string False. A string pref cannot be given
				// digits this way.
				if (int.TryParse(words[2], out int value))
					PlayerPrefs.SetInt(words[1], value);
				else
					PlayerPrefs.SetString(words[1], words[2]);
				break;
			// state and screen return here, so they run no frame and print no changes.
			case "state": Console.WriteLine(string.Join("\n", State())); return;
			case "screen": Console.WriteLine(string.Join("\n", GUI.drawn)); return;
			default: Console.WriteLine("unknown command " + words[0]); return;
		}
		// Hud is read after the command. A level command has already swapped it, while a LoadLevel
		// during the frame below swaps it there.
		var scene = Hud;
		Engine.Frame(FrameSeconds);
		// A level loaded at the end of that frame gets one more frame, its first, so its Start
		// methods run before the changes are printed. Level 0 leaves Hud null and gets none.
		if (Hud != scene && Hud)
			Engine.Frame(FrameSeconds);
		Input.keys.Clear();
		// Except prints only lines absent from the snapshot, that is, new or changed ones, without
		// duplicates. Lines that vanished are not shown.
		foreach (var change in State().Except(before))
			Console.WriteLine(change);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	static List<string> State()
	{
		// One line per value, so comparing the lists from before and after a command shows what it
		// changed.
		var state = new List<string> { "level " + Application.loadedLevel, "timeScale " + Time.timeScale, "volume " + AudioListener.volume };
		foreach (var key in new[] { "Dollars", "Counter", "Contorls", "Pause" })
			state.Add(key + " " + PlayerPrefs.GetInt(key));
		foreach (var key in new[] { "LevelComplete", "AudianceDropped", "AudianceDropped1", "AudianceDropped2", "Arrested", "SoundOn", "PauseClicked", "ButtonClicked" })
			state.Add(key + " " + PlayerPrefs.GetString(key));
		state.Add("active: " + string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
		// Without a HUD, as on level 0, the car and camera lines are left out.
		if (!Hud)
			return state;
		var car = Hud.getSelectedCar();
		var settings = car.GetComponent(typeof(CarSettings)) as CarSettings;
		// Fixed to one decimal with the invariant culture, so the clock shows as a changed line
		// only when it crosses a tenth of a second.
		state.Add("time_counter " + Hud.time_counter.ToString("0.0", CultureInfo.InvariantCulture));
		state.Add($"{car.gameObject.name}: gear {car.gearInput}, motor {car.motorInput}, brake {car.brakeInput}, steer {car.steerInput}, handbrake {car.handbrakeInput}");
		state.Add($"{car.gameObject.name} settings: abs {settings.abs}, tc {settings.tc}, esp {settings.esp}, tractionAxle {settings.tractionAxle}, stabilizerMode {settings.stabilizerMode}, externalInput {settings.externalInput}");
		state.Add($"{car.gameObject.name} position {car.transform.position}, velocity {car.rigidbody.velocity}");
		state.Add($"camera fieldOfView {Camera.main.fieldOfView}, Target {Hud.MainCamera.Target?.gameObject.name}, Target2 {Hud.MainCamera.Target2?.gameObject.name}");
		return state;
	}

	// Level 0 is the main menu, which is not in this code.
	static void Build(int level)
	{
		// Cleared first, so Hud is null during the build and stays null for level 0. Engine.Load
		// has already emptied the object list, so every object made below belongs to this level.
		Hud = null;
		if (level == 0)
		{
			Console.WriteLine("main menu reached");
			return;
		}
		// The Camera added to the MainCamera-tagged object is what Camera.main finds.
		var camera = Tagged("MainCamera");
		camera.AddComponent<Camera>();
		foreach (var tag in new[] { "Navigator", "Audiance", "Audiance1", "Audiance2", "Audiance3", "Audiance4", "SetAudiance", "SetAudiance1", "SetAudiance2", "Truck", "Lorry" })
			Tagged(tag);
		// Constructing the component sets GoogleAnalyticsV3.instance to this level's instance.
		new GameObject("Analytics").AddComponent<GoogleAnalyticsV3>();
		var points = new[] { "Majic", "Majic1", "Majic2", "Majic3" }.Select(Tagged).ToArray();
		var passenger = new GameObject("Passenger");
		var coin = new AudioClip { name = "coin" };
		GameObject leftLight = new GameObject("TruckLeftLight"), rightLight = new GameObject("TruckRightLight");
		// Cars[1] carries the passenger script. Level 1 gets Audianpicklevel1 with two points, and
		// every other level gets Audiancepick2 with four.
		var cars = new[] { Car("Car0"), Car("Car1") };
		if (level == 1)
		{
			var script = cars[1].gameObject.AddComponent<Audianpicklevel1>();
			script.Audiance = passenger;
			script.Majic_Point = points[0];
			script.Majic_Point1 = points[1];
			script.CoinSound = coin;
			script.TruckLeftLight = leftLight;
			script.TruckRightLight = rightLight;
		}
		else
		{
			var script = cars[1].gameObject.AddComponent<Audiancepick2>();
			script.Audiance = passenger;
			script.Majic_Point = points[0];
			script.Majic_Point1 = points[1];
			script.Majic_Point2 = points[2];
			script.Majic_Point3 = points[3];
			script.CoinSound = coin;
			script.TruckLeftLight = leftLight;
			script.TruckRightLight = rightLight;
		}

		var hudObject = new GameObject("HUD");
		hudObject.AddComponent<CarTelemetry>();
		// AddComponent runs no Start. Start runs in the next Engine.Frame, so filling the fields
		// after adding the component is in time.
		var hud = hudObject.AddComponent<CarMain1>();
		// Both fields share one array.
		hud.Cars = hud.CarSpeed = cars;
		hud.MainCamera = camera.AddComponent<CameraControl>();
		hud.Coupe = new GameObject("Coupe");
		hud.BtnObject = new GameObject("Buttons");
		hud.SceneLigth = new GameObject("SceneLight").AddComponent<Light>();
		hud.Payload = new GameObject("Payload").AddComponent<Rigidbody>();
		hud.SpeedFont = new GUIStyle { name = "speed" };
		hud.FontType = new Font { name = "digits" };
		hud.ControlTex = Picture("controls");
		hud.PauseTex = Picture("pause");
		hud.GameOverTex = Picture("gameover");
		hud.CompleteLevelTex = Picture("complete");
		hud.Control1 = Picture("control1");
		hud.Control2 = Picture("control2");
		hud.Control3 = Picture("control3");
		hud.Control4 = Picture("control4");
		hud.Control1Selected = Picture("control1selected");
		hud.Control2Selected = Picture("control2selected");
		hud.Control3Selected = Picture("control3selected");
		hud.Control4Selected = Picture("control4selected");
		// Each pad's screen rect is these fractions of 800 by 480, so brake (0.7, 0.05, 0.1, 0.2)
		// becomes (560, 24, 80, 96).
		hud.brakeTexture = Pad("brake", 0.7f, 0.05f, 0.1f, 0.2f);
		hud.LbrakeTexture = Pad("lbrake", 0.85f, 0.05f, 0.1f, 0.2f);
		hud.accelerateTexture = Pad("accelerate", 0.85f, 0.3f, 0.1f, 0.2f);
		hud.btnLeft = Pad("left", 0.02f, 0.05f, 0.1f, 0.2f);
		hud.btnRight = Pad("right", 0.14f, 0.05f, 0.1f, 0.2f);
		hud.LSteer = Pad("lsteer", 0, 0.3f, 0.3f, 0.4f);
		hud.RSteer = Pad("rsteer", 0.35f, 0.3f, 0.3f, 0.4f);
		var styles = new Dictionary<int, string> { [7] = "resume", [8] = "retry", [9] = "menu", [12] = "control1", [13] = "control2", [14] = "control3", [15] = "control4", [20] = "next", [34] = "dollarpanel", [36] = "timerpanel", [37] = "reward" };
		// Thirty-eight custom styles, indices 0 to 37. Those in the table get the names that click
		// looks buttons up by, such as index 8 for retry; the rest are named style plus their
		// index.
		hud.MenuSkin = new GUISkin { customStyles = Enumerable.Range(0, 38).Select(i => new GUIStyle { name = styles.GetValueOrDefault(i, "style" + i) }).ToArray() };
		Hud = hud;
	}

	static GameObject Tagged(string tag)
	{
		// Name and tag are the same, so a lookup by either finds this object.
		return new GameObject(tag) { tag = tag };
	}

	static CarControl Car(string name)
	{
		// The CarControl is added last and returned. Its rigidbody and audio properties find the
		// Rigidbody and AudioSource added here.
		var car = new GameObject(name);
		car.AddComponent<CarSettings>();
		car.AddComponent<CarCameras>().CameraLookAtPoint = new GameObject(name + "LookAt").transform;
		car.AddComponent<CarDamage>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		return car.AddComponent<CarControl>();
	}

	// The scene's art is not here: each texture is a named blank of a size.
	static Texture2D Picture(string name)
	{
		return new Texture2D { name = name, width = 64, height = 64 };
	}

	static GUITexture Pad(string name, float x, float y, float width, float height)
	{
		var pad = new GameObject(name);
		// Position and localScale hold screen fractions, which GUITexture.GetScreenRect multiplies
		// by the screen size.
		pad.transform.position = new Vector3(x, y, 0);
		pad.transform.localScale = new Vector3(width, height, 1);
		var texture = pad.AddComponent<GUITexture>();
		texture.texture = Picture(name);
		return texture;
	}
}
