/*
 * Main-menu button handlers: each plays the click sound, then loads a scene or opens a store page.
 * Escape quits.
 */
using UnityEngine;

[System.Serializable]
public class mainmenu : MonoBehaviour
{
	[System.NonSerialized]
	public static bool playAds;

	private AudioSource btnSound;

	public virtual void Start()
	{
		// btn_sound plays this AudioSource, so a missing one makes every button handler throw.
		btnSound = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void playGame()
	{
		btn_sound();
		Application.LoadLevel("LoadingProgress");
		AdManager.showAdMob();
	}

	public virtual void rateUs()
	{
		btn_sound();
		playAds = true;
		Application.OpenURL("market://details?id=com.examplestudio.fast.speed.death.moto.bike.racing");
	}

	public virtual void moreApps()
	{
		btn_sound();
		playAds = true;
		Application.OpenURL("https://play.google.com/store/search?q=examplestudio");
	}

	public virtual void btn_sound()
	{
		btnSound.Play();
	}
}
