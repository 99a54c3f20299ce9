/*
 * Tracks this object's progress along an ordered list of waypoints taken from pathGroup's
 * hierarchy, and sets a shared flag when the current waypoint is 100 units or more away. Start
 * collects the waypoints before the first Update and starts a coroutine that toggles label
 * visibility every half second. Each Update advances the waypoint index, and OnGUI shows the
 * flashing label while the flag is set.
 */
using UnityEngine;

[System.Serializable]
public class WrongPath_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static bool wrongPath;

	public GUIStyle wrongPathStyle;
	public UnityScript.Lang.Array path;
	public int currentPathObj;
	public int previousPathObj;
	public Transform pathGroup;
	private bool displayLabel;
	public float angleBetween;

	public virtual void Start()
	{
		previousPathObj = currentPathObj;

		StartCoroutine_Auto(FlashLabel());
		GetPath();
	}

	public virtual void Update()
	{
		GetSteer();
	}

	public virtual void GetPath()
	{
		// GetComponentsInChildren also returns pathGroup's own Transform, so path[0] is the group
		// itself.
		UnityScript.Lang.Array objectTransforms = (UnityScript.Lang.Array)(pathGroup.GetComponentsInChildren(typeof(Transform)));
		path = new UnityScript.Lang.Array();

		Transform pathObject;
		System.Collections.IEnumerator i = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(objectTransforms);
		while (i.MoveNext())
		{
			object objectTransform = i.Current;
			if (!(objectTransform is Transform))
			{
				objectTransform = Boo.Lang.Runtime.RuntimeServices.Coerce(objectTransform, typeof(Transform));
			}
			pathObject = (Transform)objectTransform;
			path.Add(pathObject);
			UnityScript.Lang.UnityRuntimeServices.Update(i, pathObject);
		}
	}

	public virtual void OnGUI()
	{
		if (wrongPath)
		{
			if (displayLabel)
			{
				GUI.Label(new Rect(Screen.width * 0.17f, Screen.height * 0.1f, 300, 300), "Wrong Path", wrongPathStyle);
			}
			else
			{
				GUI.Label(new Rect(Screen.width * 0.17f, Screen.height * 0.1f, 300, 300), string.Empty, wrongPathStyle);
			}
		}
	}

	public virtual System.Collections.IEnumerator FlashLabel()
	{
		while (true)
		{
			displayLabel = true;
			yield return new WaitForSeconds(0.5f);
			displayLabel = false;
			yield return new WaitForSeconds(0.5f);
		}
	}

	public virtual void GetSteer()
	{
		Transform nextPath = path[currentPathObj] as Transform;
		Vector3 relativePoint = transform.InverseTransformPoint(nextPath.position);

		Debug.Log(relativePoint.magnitude);

		// Reaching within 20 units moves on to the next waypoint. With 5 entries, index 4 becomes
		// 5 and then wraps to 0.
		if (relativePoint.magnitude <= 20)
		{
			previousPathObj = currentPathObj;
			currentPathObj += 1;
		}
		if (currentPathObj >= path.length)
		{
			currentPathObj = 0;
		}

		// Uses the distance to the waypoint targeted before any advance in this call.
		if (relativePoint.magnitude < 100)
		{
			wrongPath = false;
		}
		else
			wrongPath = true;
	}
}
