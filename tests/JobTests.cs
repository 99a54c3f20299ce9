/*
 * Each test builds objects, plays frames with Host.Frame or calls the handlers that the physics
 * engine and the buttons would, and then reads the engine's static state. The constructor's
 * Host.Clear empties the scene, the saved ints and the clock before each test. AdManager's count
 * and the scripts' static fields are not reset, so the tests that read them first record their
 * value or set it.
 */
using UnityEngine;
using Xunit;

// One class, so the tests that share the engine's static state run one at a time.
public class JobTests
{
	public JobTests() => Host.Clear();

	/// <summary>
	/// Each rider gets a Rigidbody, which the FinishLineB test reads through gameObject.rigidbody.
	/// </summary>
	private static T Rider<T>(string name, string tag) where T : Component, new()
	{
		GameObject rider = new GameObject(name) { tag = tag };
		rider.AddComponent<Rigidbody>();
		return rider.AddComponent<T>();
	}

	private static mainmenu Menu(out AudioSource click)
	{
		GameObject menuObject = new GameObject("Menu");
		click = menuObject.AddComponent<AudioSource>();
		mainmenu menu = menuObject.AddComponent<mainmenu>();
		// This frame runs the menu's Start before any button call.
		Host.Frame(0.1f);
		return menu;
	}

	[Fact]
	public void PlayButtonClicksLoadsTheLoadingScreenAndAsksForAnAd()
	{
		int ads = AdManager.adsAsked;
		Menu(out AudioSource click).playGame();
		Assert.True(click.isPlaying);
		Assert.Equal("LoadingProgress", Application.loadedLevelName);
		Assert.Equal(ads + 1, AdManager.adsAsked);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheirOwnUrlAndSetPlayAds()
	{
		mainmenu menu = Menu(out _);
		mainmenu.playAds = false;
		menu.rateUs();
		Assert.StartsWith("market://details?id=", Application.openedURL);
		Assert.True(mainmenu.playAds);
		mainmenu.playAds = false;
		menu.moreApps();
		Assert.StartsWith("https://play.google.com/store/search", Application.openedURL);
		Assert.True(mainmenu.playAds);
	}

	[Fact]
	public void EscapeQuitsFromTheMenu()
	{
		Menu(out _);
		Host.Frame(0.1f);
		Assert.False(Application.quitRequested);
		Host.Frame(0.1f, KeyCode.Escape);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void LoadingScreenLoadsPlayGameOnce()
	{
		new GameObject("Loading").AddComponent<LoadingLevel>();
		Host.Frame(0.1f);
		Host.Frame(0.1f);
		Assert.Equal("PlayGame", Application.loadedLevelName);
		Assert.Equal(1, Application.levelLoads);
	}

	[Fact]
	public void DestroyTimerDestroysItsObjectOnceItsTimeIsReached()
	{
		new GameObject("Sparks").AddComponent<DestroyTimerScript>();
		// Thirteen half-second frames reach 6.5 s with the object still alive, and the fourteenth,
		// at 7 s, removes it. Find then returns null, which converts to false.
		for (int i = 0; i < 13; i++)
			Host.Frame(0.5f);
		Assert.True(GameObject.Find("Sparks"));
		Host.Frame(0.5f);
		Assert.False(GameObject.Find("Sparks"));
	}

	[Fact]
	public void LapTimerCountsWholeSecondsFromZero()
	{
		LapTimer.totTime = 99;
		new GameObject("Clock").AddComponent<LapTimer>().Start();
		Assert.Equal(0, LapTimer.totTime);
		// Five frames of 2.5 s bring the timer to 12.5, which is cut to 12.
		for (int i = 0; i < 5; i++)
			Host.Frame(2.5f);
		Assert.Equal(12, LapTimer.totTime);
	}

	[Fact]
	public void FinishLineSavesEachRiderOnceInFinishingOrder()
	{
		new GameObject("Clock").AddComponent<LapTimer>();
		OnFinishSaveTime line = new GameObject("FinishLine").AddComponent<OnFinishSaveTime>();
		PlayerPrefs.SetInt("Player5", 7);
		// One 12.5 s frame sets totTime to 12. Player5, set to 7 before this frame, must read 0
		// afterwards.
		Host.Frame(12.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("Player5"));
		Collider smith = Rider<Collider>("Smith", "bike-1");
		Collider player = Rider<Collider>("MyBike", "Player");
		line.OnTriggerEnter(smith);
		// After this frame the timer is 14.5, so MyBike is saved as 14. Smith's second crossing
		// and a rider tagged bike-2 under another name must add no third entry.
		Host.Frame(2);
		line.OnTriggerEnter(player);
		line.OnTriggerEnter(smith);
		line.OnTriggerEnter(Rider<Collider>("NotPeter", "bike-2"));
		Assert.Equal(12, PlayerPrefs.GetInt("Player1"));
		Assert.Equal(14, PlayerPrefs.GetInt("Player2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player3"));
	}

	[Fact]
	public void FinishLineBStopsKnownRidersAndSavesTheirTime()
	{
		// No LapTimer is in the scene and no frame is played, so totTime keeps this value.
		LapTimer.totTime = 21;
		FinishLineB line = new GameObject("FinishLineB").AddComponent<FinishLineB>();
		Collider john = Rider<Collider>("John", "John");
		Collider stranger = Rider<Collider>("Stranger", "Stranger");
		line.OnTriggerEnter(john);
		line.OnTriggerEnter(stranger);
		Assert.True(john.gameObject.rigidbody.isKinematic);
		Assert.Equal(21, PlayerPrefs.GetInt("JohnTime"));
		Assert.False(stranger.gameObject.rigidbody.isKinematic);
		Assert.Equal(0, PlayerPrefs.GetInt("StrangerTime"));
	}

	[Fact]
	public void WrongPathFollowsWaypointsAndFlashesItsWarning()
	{
		Transform group = new GameObject("Path").transform;
		Transform waypoint = new GameObject("Waypoint").transform;
		waypoint.position = new Vector3(0, 0, 50);
		waypoint.parent = group;
		WrongPath_Script bike = Rider<WrongPath_Script>("MyBike", "Player");
		bike.pathGroup = group;
		bike.transform.position = new Vector3(0, 0, 10);
		Host.Frame(0.5f);
		// The path lists the group itself first and then its child, because
		// GetComponentsInChildren starts with the object. At z 10 the expected target is index 1,
		// the waypoint at z 50.
		Assert.Equal(new object[] { group, waypoint }, bike.path.ToArray());
		Assert.Equal(1, bike.currentPathObj);
		Assert.False(WrongPath_Script.wrongPath);
		Host.Frame(0.5f);
		Assert.Equal(1, bike.currentPathObj);
		// At z 45, five short of the waypoint, the target is expected to switch to index 0.
		bike.transform.position = new Vector3(0, 0, 45);
		Host.Frame(0.5f);
		Assert.Equal(0, bike.currentPathObj);
		bike.transform.position = new Vector3(0, 0, 100);
		Host.Frame(0.5f);
		// From here the label is expected to alternate between "" and "Wrong Path" on each frame.
		// Host.Frame clears it to null before OnGUI runs.
		Assert.True(WrongPath_Script.wrongPath);
		Assert.Equal("", GUI.label);
		Host.Frame(0.5f);
		Assert.Equal("Wrong Path", GUI.label);
		Host.Frame(0.5f);
		Assert.Equal("", GUI.label);
		bike.transform.position = new Vector3(0, 0, 99);
		Host.Frame(0.5f);
		// Null here means nothing was drawn in this frame.
		Assert.False(WrongPath_Script.wrongPath);
		Assert.Null(GUI.label);
	}
}
