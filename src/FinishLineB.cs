/*
 * Stops each of four named racers when its collider enters this trigger by making it kinematic,
 * and saves the shared LapTimer.totTime to PlayerPrefs under that racer's time key.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishLineB : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider obj)
	{
		// The tag picks the racer, but the object frozen is looked up by name; if no object of
		// that name exists, no time is saved.
		if (obj.gameObject.tag == "John")
		{
			if (GameObject.Find("John"))
			{
				GameObject.Find("John").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("JohnTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "Smith")
		{
			if (GameObject.Find("Smith"))
			{
				GameObject.Find("Smith").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("SmithTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "TomGrooser")
		{
			if (GameObject.Find("TomGrooser"))
			{
				GameObject.Find("TomGrooser").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("TomGrooserTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "Peter" && GameObject.Find("Peter"))
		{
			GameObject.Find("Peter").rigidbody.isKinematic = true;
			PlayerPrefs.SetInt("PeterTime", LapTimer.totTime);
		}
	}

	public virtual void Main()
	{
	}
}
