// A small replacement of the iTween tweening library, written from this project's callers: not iTween.
// Each call turns the object from its rotation at the call to the aimed rotation over time seconds,
// a step each frame; a new call on an object replaces the tween running on it.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour
{
	Quaternion from, to;
	float time, elapsed;
	bool running;

	static void Turn(GameObject target, Quaternion aim, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.rotation;
		tween.to = aim;
		tween.time = time;
		tween.elapsed = 0;
		tween.running = true;
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		Vector3 direction = looktarget - target.transform.position;
		if (direction.sqrMagnitude > 0)
			Turn(target, Quaternion.LookRotation(direction), time);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Turn(target, Quaternion.Euler(rotation), time);
	}

	// Amounts in degrees about the object's own axes.
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Vector3 amount = new Vector3(Amount(args, "x"), Amount(args, "y"), Amount(args, "z"));
		Turn(target, target.transform.rotation * Quaternion.Euler(amount), Amount(args, "time"));
	}

	static float Amount(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0;
	}

	public static void Stop()
	{
		foreach (iTween tween in FindObjectsOfType<iTween>())
			tween.running = false;
	}

	void Update()
	{
		if (!running)
			return;
		elapsed += Time.deltaTime;
		transform.rotation = Quaternion.Slerp(from, to, time > 0 ? elapsed / time : 1);
		running = elapsed < time;
	}
}
