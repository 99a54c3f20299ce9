// The start: does the engine's part with the stand-in from stubs/. It lays out the game's objects, plays frames,
// and does what the physics engine (trigger entered) and the buttons' OnClick would.
using System;
using UnityEngine;

// 1. Main menu
GameObject menuObject = new GameObject("Menu");
// The AudioSource is on the same GameObject as the menu, and the menu's buttons are called
// directly below, as their OnClick would call them.
AudioSource click = menuObject.AddComponent<AudioSource>();
mainmenu menu = menuObject.AddComponent<mainmenu>();
// One frame sends Start and Update to the menu before any button is pressed.
Host.Frame(0.1f);
menu.playGame();
Console.WriteLine($"Play: click sound {click.isPlaying}, level {Application.loadedLevelName}, ads asked {AdManager.adsAsked}");
menu.rateUs();
Console.WriteLine($"Rate us: {Application.openedURL}, playAds {mainmenu.playAds}");
menu.moreApps();
Console.WriteLine($"More apps: {Application.openedURL}");
Host.Frame(0.1f, KeyCode.Escape);
Console.WriteLine($"Escape: quit {Application.quitRequested}");

// 2. Loading screen
Host.Clear();
// Host.Clear has reset levelLoads to zero, so the printed count is for this screen alone.
new GameObject("Loading").AddComponent<LoadingLevel>();
Host.Frame(0.1f);
Host.Frame(0.1f);
Console.WriteLine($"Loading: level {Application.loadedLevelName}, loaded {Application.levelLoads} time(s)");

// 3. Race
Host.Clear();
new GameObject("Clock").AddComponent<LapTimer>();
GameObject sparks = new GameObject("Sparks");
sparks.AddComponent<DestroyTimerScript>();
Transform group = new GameObject("Path").transform;
// The waypoints sit at z 50, 100 and 150 and become children of Path in that order, so a child
// search from Path lists Path first and then Waypoint1 to Waypoint3.
for (int i = 1; i <= 3; i++)
{
	Transform waypoint = new GameObject("Waypoint" + i).transform;
	waypoint.position = new Vector3(0, 0, 50 * i);
	waypoint.parent = group;
}
GameObject bike = new GameObject("MyBike") { tag = "Player" };
WrongPath_Script wrongPath = bike.AddComponent<WrongPath_Script>();
wrongPath.pathGroup = group;
bike.AddComponent<Collider>();
string[] rivals = { "Smith", "Peter", "John", "TomGrooser" };
for (int i = 0; i < rivals.Length; i++)
{
	// Smith, Peter, John and TomGrooser get the tags bike-1 to bike-4 in that order.
	GameObject rival = new GameObject(rivals[i]) { tag = "bike-" + (i + 1) };
	rival.AddComponent<Rigidbody>();
	rival.AddComponent<Collider>();
}
OnFinishSaveTime line = new GameObject("FinishLine").AddComponent<OnFinishSaveTime>();
foreach (float x in new float[] { 0, 0, 150, 150, 150, 0 })
{
	// The bike is placed 10 past its current target: with currentPathObj 2 the target is Waypoint2
	// at z 100, so z is 110.
	bike.transform.position = new Vector3(x, 0, 10 + 50 * wrongPath.currentPathObj);
	Host.Frame(0.5f);
	Console.WriteLine($"Bike at x {x}: target waypoint {wrongPath.currentPathObj}, wrongPath {WrongPath_Script.wrongPath}, label '{GUI.label}'");
}
// The clock has reached 3 s after the six half-second frames, so with one second per frame Smith
// crosses at 4 and then MyBike, John, Peter and TomGrooser cross at 5, 6, 7 and 8.
foreach (string rider in new[] { "Smith", "MyBike", "John", "Peter", "TomGrooser" })
{
	Host.Frame(1);
	// This call stands in for the physics engine, which would call OnTriggerEnter when the rider's
	// collider entered the line.
	line.OnTriggerEnter((Collider)GameObject.Find(rider).GetComponent(typeof(Collider)));
}
for (int a = 1; a <= 5; a++)
	Console.WriteLine($"Player{a}: {PlayerPrefs.GetInt("Player" + a)} s");
// !sparks uses Object's bool conversion, which is false once the object is destroyed.
Console.WriteLine($"Sparks gone after {LapTimer.totTime} s: {!sparks}");

// 4. Finish line B
Host.Clear();
new GameObject("Clock").AddComponent<LapTimer>();
FinishLineB lineB = new GameObject("FinishLineB").AddComponent<FinishLineB>();
foreach (string rider in new[] { "John", "Smith", "TomGrooser", "Peter" })
{
	GameObject racer = new GameObject(rider) { tag = rider };
	racer.AddComponent<Rigidbody>();
	// A new LapTimer starts this section at zero, so the four riders cross at 2, 4, 6 and 8 s.
	Host.Frame(2);
	lineB.OnTriggerEnter(racer.AddComponent<Collider>());
	Console.WriteLine($"{rider}: stopped {racer.rigidbody.isKinematic}, {rider}Time {PlayerPrefs.GetInt(rider + "Time")} s");
}
