// The start: plays the game once through its scripts, with Game doing Unity's part, and prints what the scripts leave.
using UnityEngine;

// Plays one session in order: level selection on a first run, a locked and then an open level, the
// sound button, the preloader into level 1, driving, the handbrake, parking, and the way back to
// level selection. The scripts share static state, so each step sees what the earlier ones left,
// and touches stay held until Game.Touch is called again.
Game game = new Game(Game.LevelSelectionScene);
LevelSelection menu = game.levelSelection;
Console.WriteLine($"1. Level selection, first run: progress saved as {PlayerData.getLevel()}; buttons: {menu.Level1.texture.name}, {menu.Level2.texture.name}, {menu.Level20.texture.name}");
game.Tap(menu.Level2);
// Fifty frames, so a delayed load would show in the scene printed next.
game.Frames(1);
Console.WriteLine($"   Tap on locked level 2: {menu.Level2.texture.name}, clicks played {menu.audio.played.Count}, scene {Application.loadedLevel}");
game.Tap(menu.Sound_Bttn);
Console.WriteLine($"   Sound button: {menu.Sound_Bttn.texture.name} (sound {LevelSelection.sound})");
game.Tap(menu.Sound_Bttn);
Console.WriteLine($"   Sound button again: {menu.Sound_Bttn.texture.name} (sound {LevelSelection.sound})");

game.Tap(menu.Level1);
Console.WriteLine($"2. Tap on level 1: {menu.Level1.texture.name}, sound played: {string.Join(", ", menu.audio.played.Select(clip => clip.name))}");
// Frames rounds 0.5 / 0.02 to 25 frames.
game.Frames(0.5f);
Preloader preloader = game.preloader;
Console.WriteLine($"   0.5 s later: scene {Application.loadedLevel}, the preloader, for level scene {Preloader.level_int}");
int frames = 0;
// Frame rebuilds the scene and updates game.scene once the preloader loads another level, which is
// what ends this loop.
for (; game.scene == Preloader.perloader_int; frames++)
	game.Frame();
Console.WriteLine($"   after {preloader.process_count} animation cycles and {frames} frames, showing {preloader.loading_gui_texture.texture.name} last: scene {Application.loadedLevel}, level 1");

Car_Controller car = game.car;
Console.WriteLine($"3. Car {Slider.car_apply_texture} on a day level: body {car.car_body.renderer.material.name}, centre of mass y {car.rigidbody.centerOfMass.y}");
car.wheel_RL1.rpm = car.wheel_RR1.rpm = 100;
car.rigidbody.velocity = new Vector3(0, 0, 3);
Game.Touch(Game.At(game.touchControl.accelerate_Bttn), Game.At(car.joystickControl, 0.5f));
game.Frame();
Console.WriteLine($"   Accelerate, joystick half right, at {car.currentspeed} km/h: rear motor torque {car.wheel_RL1.motorTorque}, front steer angle {car.wheel_FL.steerAngle}, lights {car.backLight.renderer.material.name}");
// Touch replaces all held touches, so the pedal and the joystick are let go here.
Game.Touch(Game.At(game.touchControl.handbrake_Bttn));
game.Frame();
Console.WriteLine($"   Handbrake: rear brake torque {car.wheel_RL1.brakeTorque}, motor torque {car.wheel_RL1.motorTorque}, lights {car.backLight.renderer.material.name}");

Game.Touch();
Console.WriteLine("4. The car rolls into the bay:");
foreach (MonoBehaviour corner in game.corners)
{
	Game.Reach(corner, game.carCollider);
	Console.WriteLine($"   {corner.name} reached: top left {Car_parked._lefttop}, top right {Car_parked._righttop}, bottom left {Car_parked._leftbottom}, bottom right {Car_parked._rightbottom}");
}
// This frame's Car_parked.Update sees all four corners and saves scene 3 + 1 = 4.
game.Frame();
Console.WriteLine($"   Parked: progress saved as {PlayerData.getLevel()}");

// Load builds a new LevelSelection, so the old menu reference must be replaced.
game.Load(Game.LevelSelectionScene);
menu = game.levelSelection;
Console.WriteLine($"5. Back in level selection: buttons {menu.Level2.texture.name}, {menu.Level3.texture.name}");
