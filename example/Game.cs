// Unity's part, done by hand: builds each scene's objects with the values the Inspector would give
// the scripts and blank placeholder art, sends them Awake, Start and Update frame by frame, runs
// their coroutines, hands them taps and touches, and builds the next scene when one is loaded.
// The example and the tests both play the game through it.
using UnityEngine;

public class Game
{
	// Scenes 0 to 2 are the menu, car-choice and level-selection screens; only level selection is in this project.
	public const int CarChoiceScene = 1, LevelSelectionScene = 2;
	/// <summary>
	/// One frame is 0.02 game seconds, so one second is 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;

	public int scene;
	public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	public LevelSelection levelSelection;
	public Preloader preloader;
	public TouchControl touchControl;
	public Car_Controller car;
	public Collider carCollider;
	public MonoBehaviour[] corners;

	public Game(int scene) => Load(scene);

	/// <summary>
	/// Builds the new scene at once rather than waiting for the next Frame.
	/// </summary>
	public void Load(int scene)
	{
		Application.LoadLevel(scene);
		Build();
	}

	void Build()
	{
		scene = Application.loadedLevel;
		scripts.Clear();
		// Level buttons open scenes 3 to 22: level 1 is scene 3, level 20 is scene 22.
		if (scene == LevelSelectionScene)
			BuildLevelSelection();
		else if (scene == Preloader.perloader_int)
			BuildPreloader();
		else if (scene >= 3 && scene <= 22)
			BuildLevel();
		else
			Console.WriteLine($"Scene {scene} is one of the game's menu screens, which are not part of this project.");
		// Every script gets Awake before any script gets Start, as in Unity.
		Send("Awake");
		Send("Start");
	}

	public void Frame()
	{
		Time.deltaTime = FrameTime;
		// Coroutines run before Update. A scene loaded by a coroutine is built before Update goes
		// out, so the old scene's scripts never get another Update, and the new ones get Awake,
		// Start and Update in the same frame.
		foreach (MonoBehaviour script in scripts.ToArray())
			script.RunCoroutines(FrameTime);
		if (Application.loadedLevel != scene)
			Build();
		Send("Update");
		// Cleared after Update, so a tap counts for exactly one frame.
		Input.mouseButtonDown = false;
	}

	public void Frames(float seconds)
	{
		// Rounded because float division is inexact: 0.5 s is 25 frames, and 0.6 s is still 30
		// frames even if the quotient comes out just under 30.
		for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
			Frame();
	}

	// A mouse click for one frame, as LevelSelection reads its buttons.
	public void Tap(GUITexture button)
	{
		Input.mousePosition = At(button);
		Input.mouseButtonDown = true;
		Frame();
	}

	// The touches held from now on, as the pedals, handbrake and joystick read them.
	public static void Touch(params Vector2[] points) => Input.touches = Array.ConvertAll(points, point => new Touch { position = point });

	// A point on a GUITexture, x half-widths right of its centre.
	public static Vector2 At(GUITexture texture, float x = 0) =>
		new Vector2(texture.pixelInset.x + texture.pixelInset.width / 2 * (1 + x), texture.pixelInset.y + texture.pixelInset.height / 2);

	// The physics engine's trigger message, when a collider reaches a bay corner.
	public static void Reach(MonoBehaviour corner, Collider collider) => Send(corner, "OnTriggerEnter", collider);

	void Send(string message)
	{
		foreach (MonoBehaviour script in scripts.ToArray())
			Send(script, message);
	}

	/// <summary>
	/// Only public methods are found, so a script without the method, or with it private, is
	/// skipped.
	/// </summary>
	static void Send(MonoBehaviour script, string message, params object[] arguments) =>
		script.GetType().GetMethod(message)?.Invoke(script, arguments);

	T Script<T>(GameObject gameObject) where T : MonoBehaviour, new()
	{
		T script = gameObject.AddComponent<T>();
		scripts.Add(script);
		// Placeholders come before the Build methods set their fields, so values set there win
		// over them.
		Placeholders(script);
		return script;
	}

	// Every texture, material and clip field of a script gets blank placeholder art named after the field.
	static void Placeholders(MonoBehaviour script)
	{
		// GetFields returns public fields only, static ones included; arrays such as Texture[] do
		// not match.
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Material) || field.FieldType == typeof(AudioClip))
			{
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				// Named after the field, so the tests and the example can compare names.
				art.name = field.Name;
				field.SetValue(script, art);
			}
	}

	static GUITexture Button(string name, float x, float y, float width, float height, string texture = null)
	{
		GUITexture button = new GameObject(name).AddComponent<GUITexture>();
		button.pixelInset = new Rect(x, y, width, height);
		button.texture = new Texture { name = texture };
		return button;
	}

	// On an 800 x 480 screen: the twenty level buttons in four rows of five, Back at the bottom left, Sound at the bottom right.
	void BuildLevelSelection()
	{
		GameObject screen = new GameObject("Level_selection");
		screen.AddComponent<AudioSource>();
		levelSelection = Script<LevelSelection>(screen);
		for (int level = 1; level <= 20; level++)
		{
			// y grows upward, so row 0 at y 370 is the top row: level 1 sits at (110, 370) and
			// level 20 at (590, 70).
			int column = (level - 1) % 5, row = (level - 1) / 5;
			GUITexture button = Button("Level" + level, 110 + 120 * column, 370 - 100 * row, 100, 80, level == 1 ? "level1" : "level" + level + "_locked");
			typeof(LevelSelection).GetField("Level" + level).SetValue(levelSelection, button);
			// Level n opens scene n + 2.
			typeof(LevelSelection).GetField("Level_" + level).SetValue(levelSelection, level + 2);
		}
		levelSelection.Back_Bttn = Button("Back_Bttn", 0, 0, 80, 40, "back");
		levelSelection.Sound_Bttn = Button("Sound_Bttn", 720, 0, 80, 40);
		levelSelection.Back_Screen = CarChoiceScene;
	}

	void BuildPreloader()
	{
		preloader = Script<Preloader>(new GameObject("Preloader"));
		preloader.loading_gui_texture = Button("Loading", 300, 200, 200, 80);
		preloader.texture = new Texture[4];
		for (int frame = 0; frame < 4; frame++)
			preloader.texture[frame] = new Texture { name = "loading_" + frame };
		preloader.playRate = 3;
	}

	// The pedals at the bottom right, the joystick at the bottom left, the car and the parking bay.
	void BuildLevel()
	{
		touchControl = Script<TouchControl>(new GameObject("Touch_controls"));
		// The pedals sit 10 pixels apart along the right edge of the 800-wide screen, so a touch
		// at one button's centre hits only that button.
		touchControl.handbrake_Bttn = Button("Handbrake", 480, 0, 100, 100);
		touchControl.reverse_Bttn = Button("Reverse", 590, 0, 100, 100);
		touchControl.accelerate_Bttn = Button("Accelerate", 700, 0, 100, 100);
		GUITexture joystick = Button("Joystick", 0, 0, 200, 200);
		Script<SteeringControl>(joystick.gameObject);

		// Only the car carries this tag; the tests' traffic cone has none.
		GameObject body = new GameObject("Player_car") { tag = "PlayerCar" };
		body.AddComponent<Rigidbody>();
		carCollider = body.AddComponent<Collider>();
		car = Script<Car_Controller>(body);
		car.joystickControl = joystick;
		car.car_body = Lamp("car_body");
		car.backLight = Lamp("backLight");
		car.backLight_left = Lamp("backLight_left");
		car.wheel_FL = Wheel("wheel_FL");
		car.wheel_FR = Wheel("wheel_FR");
		car.wheel_RL1 = Wheel("wheel_RL1");
		car.wheel_RR1 = Wheel("wheel_RR1");
		car.wheel_FL_Trans = new GameObject("wheel_FL_mesh").transform;
		car.wheel_FR_Trans = new GameObject("wheel_FR_mesh").transform;
		car.wheel_RL1_Trans = new GameObject("wheel_RL1_mesh").transform;
		car.wheel_RR1_Trans = new GameObject("wheel_RR1_mesh").transform;

		corners = new MonoBehaviour[] {
			Script<Top_left>(Trigger("Top_left")), Script<Top_right>(Trigger("Top_right")),
			Script<Bottom_left>(Trigger("Bottom_left")), Script<Bottom_right>(Trigger("Bottom_right")) };
		// Car_parked's Start clears the corner flags, so each level opens with an empty bay.
		Script<Car_parked>(new GameObject("Parking_bay"));
	}

	static GameObject Lamp(string name)
	{
		GameObject lamp = new GameObject(name);
		lamp.AddComponent<Renderer>();
		return lamp;
	}

	static WheelCollider Wheel(string name)
	{
		WheelCollider wheel = new GameObject(name).AddComponent<WheelCollider>();
		wheel.radius = 0.35f;
		return wheel;
	}

	static GameObject Trigger(string name)
	{
		GameObject trigger = new GameObject(name);
		trigger.AddComponent<Collider>();
		return trigger;
	}
}
