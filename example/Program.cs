// A short host example that does the Unity player's part, not the player: it builds each scene that
// the scripts load as its scene file would, reads one frame's input a line from standard input, calls
// the scripts' messages by name as Unity does and prints one line of what they set. README.md lists
// the input lines and where each button lies on the 1280x720 screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	// The scripts of the loaded scene (the car first in a level), and the finish objects that carry
	// gameEnd, by name.
	public static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public static Dictionary<string, MonoBehaviour> objects = new Dictionary<string, MonoBehaviour>();

	public static void Main()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Load("manu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Frame(line));
		}
	}

	// Builds the scene afresh and calls Start on each of its scripts.
	public static void Load(string scene)
	{
		Application.loadedLevelName = scene;
		Application.isLoadingLevel = false;
		scripts.Clear();
		objects.Clear();
		if (scene == "manu")
		{
			scripts.Add(new Manu_Script());
			scripts.Add(new playButtonScript());
		}
		else if (scene == "levels_Scene")
		{
			LevelsScripts levels = new LevelsScripts();
			levels.loading = new GameObject { name = "loading" };
			levels.locking = new Texture { name = "locking" };
			for (int i = 1; i <= 10; i++)
			{
				// Two rows of five icons, 200 pixels square, 250 apart.
				Texture texture = new Texture { name = "level" + i + "texture" };
				typeof(LevelsScripts).GetField("level" + i + "texture").SetValue(levels, texture);
				Rect rect = new Rect(50 + (i - 1) % 5 * 250, i <= 5 ? 400 : 100, 200, 200);
				typeof(LevelsScripts).GetField("level" + i).SetValue(levels, new GUITexture { texture = texture, pixelInset = rect });
			}
			scripts.Add(levels);
		}
		else
		{
			CarController car = new CarController();
			car.FrontLeftWheel = new WheelCollider();
			car.FrontRightWheel = new WheelCollider();
			car.BackLeftWheel = new WheelCollider();
			car.BackRightWheel = new WheelCollider();
			car.gasButtonchange = new Texture { name = "gas" };
			car.gasButtonchange0 = new Texture { name = "gasHeld" };
			car.breakButtonchange = new Texture { name = "brake" };
			car.breakButtonchange0 = new Texture { name = "brakeHeld" };
			car.gasButton = new GUITexture { texture = car.gasButtonchange, pixelInset = new Rect(1080, 0, 200, 200) };
			car.brakeButton = new GUITexture { texture = car.breakButtonchange, pixelInset = new Rect(880, 0, 200, 200) };
			car.leftTurnButton = new GUITexture { pixelInset = new Rect(0, 0, 200, 200) };
			car.rightTurnButton = new GUITexture { pixelInset = new Rect(200, 0, 200, 200) };
			car.reverseButton = new GUITexture { pixelInset = new Rect(880, 200, 200, 200) };
			car.speedtext = new GUIText { text = "Speed 0" };
			car.raceAudio = new AudioClip { name = "race" };
			car.breakAudio = new AudioClip { name = "brake" };
			car.GearRatio = new float[] { 4, 2.5f, 1.5f, 1 };
			scripts.Add(car);
			foreach (string finish in new string[] { "Finish_1", "Finish_break" })
			{
				gameEnd end = new gameEnd { current = new GameObject { name = finish } };
				scripts.Add(end);
				objects[finish] = end;
			}
		}
		scripts.ForEach(script => Send(script, "Start"));
	}

	// One frame: the line's input, the contacts, Update and OnGUI, then the scene a script loaded.
	public static string Frame(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string word = words.Length > 0 ? words[0] : string.Empty;
		Input.touches = new Touch[0];
		CarController car = scripts[0] as CarController;
		if (word == "touch" && words.Length == 3)
		{
			Vector2 position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Stationary, position = position } };
		}
		else if (word == "release")
		{
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
		}
		else if (word == "rpm" && words.Length == 2 && car != null)
		{
			car.FrontLeftWheel.rpm = float.Parse(words[1], CultureInfo.InvariantCulture);
			car.FrontRightWheel.rpm = car.FrontLeftWheel.rpm;
		}
		else if (word == "hit" && words.Length == 2 && car != null)
		{
			MonoBehaviour target;
			Send(car, "OnCollisionEnter", new Collision { transform = new Transform { name = words[1] } });
			if (objects.TryGetValue(words[1], out target))
			{
				Send(target, "OnCollisionEnter", new Collision { transform = new Transform { name = "JEEP_BODY" } });
			}
		}
		else if (word == "enter" && words.Length == 2 && car != null)
		{
			Send(car, "OnTriggerEnter", new Collider { transform = new Transform { name = words[1] } });
		}
		scripts.ForEach(script => Send(script, "Update"));
		scripts.ForEach(script => Send(script, "OnGUI"));
		if (Application.isLoadingLevel)
		{
			Load(Application.loadedLevelName);
		}
		return Show();
	}

	// Calls the message on the script if it has it, by name.
	static void Send(MonoBehaviour script, string message, params object[] args)
	{
		System.Reflection.MethodInfo method = script.GetType().GetMethod(message);
		if (method != null)
		{
			method.Invoke(script, args);
		}
	}

	// The scene's name and what its scripts set.
	static string Show()
	{
		string scene = Application.loadedLevelName;
		LevelsScripts levels = scripts[0] as LevelsScripts;
		CarController car = scripts[0] as CarController;
		if (levels != null)
		{
			IEnumerable<string> icons = Enumerable.Range(1, 10).Select(i => "level" + i + "=" + ((GUITexture)typeof(LevelsScripts).GetField("level" + i).GetValue(levels)).texture.name);
			return scene + " " + string.Join(" ", icons) + " loading=" + (levels.loading.activeSelf ? "shown" : "hidden");
		}
		if (car != null)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} gear={2} motor={3} steer={4} brake={5} pitch={6:0.##} gas={7} brake={8}", scene, car.speedtext.text, car.CurrentGear,
				car.FrontLeftWheel.motorTorque, car.FrontLeftWheel.steerAngle, car.BackLeftWheel.brakeTorque, car.audio.pitch, car.gasButton.texture.name, car.brakeButton.texture.name);
		}
		string url = Application.openedURL;
		Application.openedURL = null;
		return url == null ? scene : scene + " opened " + url;
	}
}
