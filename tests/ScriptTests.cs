// One test for each thing the scripts do, each playing them through the example's Game.
using UnityEngine;
using Xunit;

public class ScriptTests
{
	// The scripts and the stand-in keep static state: each test starts as a fresh install would.
	public ScriptTests()
	{
		PlayerPrefs.DeleteAll();
		Game.Touch();
		Input.buttonsHeld.Clear();
		Application.streamProgress = 1;
		Slider.car_apply_texture = 1;
	}

	[Fact]
	public void LevelSelectionOpensOnlyTheLevelsReached()
	{
		// A fresh install reads 0 for progress, yet building level selection is expected to leave
		// 3, the scene of level 1, since Game gives level n scene n + 2.
		LevelSelection menu = new Game(Game.LevelSelectionScene).levelSelection;
		Assert.Equal(3, PlayerData.getLevel());
		Assert.Equal("level2_locked", menu.Level2.texture.name);
		Assert.Same(menu.Sound_on, menu.Sound_Bttn.texture);

		// Progress 6 is level 4's scene, so levels 2 to 4 show open art and level 5 stays locked.
		PlayerData.SetLevel(6);
		menu = new Game(Game.LevelSelectionScene).levelSelection;
		Assert.Same(menu._level2, menu.Level2.texture);
		Assert.Same(menu._level4, menu.Level4.texture);
		Assert.Equal("level5_locked", menu.Level5.texture.name);
	}

	[Fact]
	public void TappingAnOpenLevelLoadsItThroughThePreloaderAndALockedOneDoesNothing()
	{
		// Progress 4 opens levels 1 and 2 (scenes 3 and 4), while level 3 needs scene 5.
		PlayerData.SetLevel(4);
		Game game = new Game(Game.LevelSelectionScene);
		LevelSelection menu = game.levelSelection;
		game.Tap(menu.Level3);
		game.Frames(1);
		Assert.Equal("level3_locked", menu.Level3.texture.name);
		Assert.Empty(menu.audio.played);
		Assert.Equal(Game.LevelSelectionScene, game.scene);

		game.Tap(menu.Level2);
		Assert.Same(menu._level2_glow, menu.Level2.texture);
		Assert.Equal(new[] { menu.audio_clip }, menu.audio.played);
		// The load starts between 0.4 and 0.6 s after the tap: 20 frames leave the menu up, 10
		// more reach the preloader, which is to load scene 4.
		game.Frames(0.4f);
		Assert.Equal(Game.LevelSelectionScene, game.scene);
		game.Frames(0.2f);
		Assert.Equal(4, Preloader.level_int);
		Assert.Equal(Preloader.perloader_int, game.scene);
	}

	[Fact]
	public void BackGoesToTheBackScreenThroughThePreloader()
	{
		Game game = new Game(Game.LevelSelectionScene);
		LevelSelection menu = game.levelSelection;
		// Game sets Back_Screen to CarChoiceScene, so that is the scene the preloader is handed.
		game.Tap(menu.Back_Bttn);
		Assert.Same(menu._BackBttn, menu.Back_Bttn.texture);
		game.Frames(0.6f);
		Assert.Equal(Game.CarChoiceScene, Preloader.level_int);
		Assert.Equal(Preloader.perloader_int, game.scene);
	}

	[Fact]
	public void SoundButtonTurnsTheClickOffAndOn()
	{
		Game game = new Game(Game.LevelSelectionScene);
		LevelSelection menu = game.levelSelection;
		game.Tap(menu.Sound_Bttn);
		Assert.Same(menu.Sound_off, menu.Sound_Bttn.texture);
		// With sound off, a tap on level 1 plays no click and leaves its plain texture showing.
		game.Tap(menu.Level1);
		Assert.Same(menu._level1, menu.Level1.texture);
		Assert.Empty(menu.audio.played);
		game.Tap(menu.Sound_Bttn);
		Assert.Same(menu.Sound_on, menu.Sound_Bttn.texture);
	}

	[Fact]
	public void LoadingScreenLoadsTheLevelAfterThreeCyclesOnlyOnceItIsStreamed()
	{
		Preloader.level_int = 3;
		Game game = new Game(Preloader.perloader_int);
		Preloader preloader = game.preloader;
		game.Frames(3 * Game.FrameTime);
		Assert.Same(preloader.texture[0], preloader.loading_gui_texture.texture);
		// 24 frames plus 1.8 s is 114 more frames, 117 in all (2.34 s): three cycles are done but
		// the level is not loaded yet, and it comes within the next 20 frames.
		game.Frames(24 * Game.FrameTime + 1.8f);
		Assert.Equal(3, preloader.process_count);
		Assert.Equal(Preloader.perloader_int, game.scene);
		game.Frames(0.4f);
		Assert.Equal(3, game.scene);

		// Half streamed, 150 frames leave the preloader up at 50 percent; once streaming reaches
		// 1, another 150 frames load scene 3.
		Application.streamProgress = 0.5f;
		game = new Game(Preloader.perloader_int);
		game.Frames(3);
		preloader = game.preloader;
		Assert.Equal(50, preloader.percentageLoaded);
		Assert.Equal(Preloader.perloader_int, Application.loadedLevel);
		Application.streamProgress = 1;
		game.Frames(3);
		Assert.Equal(3, game.scene);
	}

	[Fact]
	public void CarTakesItsCentreOfMassAndTheChosenCarsDayOrNightBody()
	{
		// Car 2 gets its night material on scene 6 and its day material on scene 3.
		Slider.car_apply_texture = 2;
		Car_Controller car = new Game(6).car;
		Assert.Equal(-0.9f, car.rigidbody.centerOfMass.y);
		Assert.Same(car.car2_N_texture, car.car_body.renderer.material);
		car = new Game(3).car;
		Assert.Same(car.car2_D_texture, car.car_body.renderer.material);
	}

	[Fact]
	public void DrivingGivesTorqueUnderTopSpeedBrakesWithoutAPedalAndSteersLessWhenFast()
	{
		Game game = new Game(3);
		Car_Controller car = game.car;
		// 100 rpm is expected to read as 13 km/h, and the joystick touch sits half a half-width
		// right of centre.
		car.wheel_RL1.rpm = 100;
		Game.Touch(Game.At(game.touchControl.accelerate_Bttn), Game.At(car.joystickControl, 0.5f));
		game.Frame();
		Assert.Equal(13, car.currentspeed);
		Assert.Equal(40, car.wheel_RL1.motorTorque);
		Assert.Equal(40, car.wheel_RR1.motorTorque);
		Assert.Equal(0, car.wheel_RL1.brakeTorque);
		Assert.Equal(17.5f, car.wheel_FL.steerAngle);
		Assert.Equal(17.5f, car.wheel_FR_Trans.localEulerAngles.y);
		// 1 rpm turns 6 degrees a second, so one 0.02 s frame at 100 rpm spins the mesh 100 × 6 ×
		// 0.02 = 12 degrees.
		Assert.Equal(100 * 6 * Game.FrameTime, car.wheel_RL1_Trans.localEulerAngles.x, 3);

		// At a body speed of 30, a half-left joystick gives -7.5 degrees, less than the 17.5 the
		// slower car got.
		car.rigidbody.velocity = new Vector3(0, 0, 30);
		Game.Touch(Game.At(game.touchControl.accelerate_Bttn), Game.At(car.joystickControl, -0.5f));
		game.Frame();
		Assert.Equal(-7.5f, car.wheel_FR.steerAngle);

		car.wheel_RL1.rpm = 400;
		game.Frame();
		Assert.Equal(0, car.wheel_RR1.motorTorque);

		// With no pedal held, motor torque drops to 0 and the rear wheels get the car's
		// deceleration as brake torque.
		Game.Touch();
		car.wheel_RL1.rpm = 100;
		game.Frame();
		Assert.Equal(0, car.wheel_RL1.motorTorque);
		Assert.Equal(car.deceleration, car.wheel_RR1.brakeTorque);
	}

	[Fact]
	public void HandbrakeFromTouchOrJumpHoldsTheRearWheels()
	{
		Game game = new Game(3);
		Car_Controller car = game.car;
		car.wheel_RL1.rpm = 100;
		// The handbrake is held together with the accelerator and still wins: full brake, no
		// torque, brake lights.
		Game.Touch(Game.At(game.touchControl.handbrake_Bttn), Game.At(game.touchControl.accelerate_Bttn));
		game.Frame();
		Assert.Equal(car.maxBrakeTorque, car.wheel_RL1.brakeTorque);
		Assert.Equal(car.maxBrakeTorque, car.wheel_RR1.brakeTorque);
		Assert.Equal(0, car.wheel_RR1.motorTorque);
		Assert.Same(car.brakelightmaterial, car.backLight.renderer.material);

		Game.Touch();
		// Holding Jump with no touches is expected to brake like the handbrake touch, and a still
		// car shows the idle light.
		Input.buttonsHeld.Add("Jump");
		car.wheel_RL1.rpm = 0;
		game.Frame();
		Assert.Equal(car.maxBrakeTorque, car.wheel_RL1.brakeTorque);
		Assert.Same(car.idlelightmaterial, car.backLight_left.renderer.material);
	}

	[Theory]
	[InlineData(100, "reverse", "brakelightmaterial")]
	[InlineData(-100, "accelerate", "brakelightmaterial")]
	[InlineData(-100, "reverse", "reverselightmaterial")]
	[InlineData(100, "accelerate", "idlelightmaterial")]
	public void BackLightsFollowThePedalAndTheMotion(float rpm, string pedal, string light)
	{
		Game game = new Game(3);
		Car_Controller car = game.car;
		// The sign of rpm gives the direction; a pedal against it shows brake lights. Placeholder
		// materials are named after their fields, so the names can be compared.
		car.wheel_RL1.rpm = rpm;
		Game.Touch(Game.At(pedal == "reverse" ? game.touchControl.reverse_Bttn : game.touchControl.accelerate_Bttn));
		game.Frame();
		Assert.Equal(light, car.backLight.renderer.material.name);
		Assert.Equal(light, car.backLight_left.renderer.material.name);
	}

	[Fact]
	public void EachBayCornerIsMarkedByThePlayersCarAndClearedByAnythingElse()
	{
		Game game = new Game(3);
		// The cone's GameObject has no tag, while Game tags the car body PlayerCar.
		Collider cone = new GameObject("Traffic_cone").AddComponent<Collider>();
		Func<bool>[] marked = { () => Car_parked._lefttop, () => Car_parked._righttop, () => Car_parked._leftbottom, () => Car_parked._rightbottom };
		for (int corner = 0; corner < 4; corner++)
		{
			Game.Reach(game.corners[corner], game.carCollider);
			Assert.True(marked[corner]());
			Game.Reach(game.corners[corner], cone);
			Assert.False(marked[corner]());
		}
	}

	[Fact]
	public void ParkingSavesTheNextSceneNeverLowerAndANewLevelStartsWithAnEmptyBay()
	{
		// No level selection is built here, so progress starts at 0, and three corners are not
		// enough.
		Game game = new Game(5);
		foreach (MonoBehaviour corner in game.corners.Take(3))
			Game.Reach(corner, game.carCollider);
		game.Frame();
		Assert.Equal(0, PlayerData.getLevel());
		Game.Reach(game.corners[3], game.carCollider);
		game.Frame();
		Assert.Equal(6, PlayerData.getLevel());

		// Load sends Start to a new Car_parked, which clears the flags left on scene 5; parking
		// scene 3 would save 4, below 6, so 6 stays.
		game.Load(3);
		Assert.False(Car_parked._lefttop || Car_parked._righttop || Car_parked._leftbottom || Car_parked._rightbottom);
		foreach (MonoBehaviour corner in game.corners)
			Game.Reach(corner, game.carCollider);
		game.Frame();
		Assert.Equal(6, PlayerData.getLevel());
	}

	[Fact]
	public void TouchControlsReadThePedalsHandbrakeAndJoystickFromTouches()
	{
		Game game = new Game(3);
		SteeringControl joystick = (SteeringControl)game.car.joystickControl.GetComponent(typeof(SteeringControl));
		Game.Touch(Game.At(game.touchControl.accelerate_Bttn));
		game.Frame();
		Assert.Equal(1, TouchControl.moveCar);
		// Game.At puts the joystick touch at x = 100 × 0.75 = 75 on the 200-wide joystick at 0, so
		// the joystick gives (75 − 100) / 100 = -0.25.
		Game.Touch(Game.At(game.touchControl.reverse_Bttn), Game.At(game.touchControl.handbrake_Bttn), Game.At(game.car.joystickControl, -0.25f));
		game.Frame();
		Assert.Equal(-1, TouchControl.moveCar);
		Assert.True(TouchControl.handbrake);
		Assert.Equal(-0.25f, joystick.x);
		Game.Touch();
		game.Frame();
		Assert.Equal(0, TouchControl.moveCar);
		Assert.False(TouchControl.handbrake);
		Assert.Equal(0, joystick.x);
	}
}
