/*
 * Starts loading the PlayGame scene asynchronously on the first OnGUI call, then logs its progress
 * on every GUI event.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingLevel : MonoBehaviour
{
	private bool loadLevel;

	private AsyncOperation async;

	public LoadingLevel()
	{
		loadLevel = true;
	}

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		if (loadLevel)
		{
			async = Application.LoadLevelAsync("PlayGame");
			// Cleared so the load starts only once.
			loadLevel = false;
		}
		Debug.Log(async.progress);
	}

	public virtual void Main()
	{
	}
}
