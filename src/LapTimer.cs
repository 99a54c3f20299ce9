using System;
using UnityEngine;

// The race clock: totTime is the race's time so far, in whole seconds.
[Serializable]
public class LapTimer : MonoBehaviour
{
	public static int totTime;

	private float timer;

	public virtual void Start()
	{
		totTime = 0;
	}

	public virtual void Update()
	{
		timer = timer + Time.deltaTime;
		totTime = (int)timer;
	}
}
