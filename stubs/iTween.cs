// Small working replacement of iTween, an outside tweening script that no registry serves: only
// MoveTo with "x", "time", "easetype" (easeInOutElastic), "oncomplete" and "oncompletetarget", as
// the game calls it. The motion runs in game time, so it holds while Time.timeScale is 0.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutElastic }

	Hashtable args;
	float startX;
	float elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Moves the object's x to args["x"] over args["time"] seconds, then sends args["oncomplete"] to
	/// args["oncompletetarget"].
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.startX = target.transform.position.x;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float progress = Math.Min (elapsed / Convert.ToSingle (args["time"]), 1);
		Vector3 position = transform.position;
		transform.position = new Vector3 (startX + (Convert.ToSingle (args["x"]) - startX) * Ease (progress), position.y, position.z);
		if (progress < 1) return;
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			((GameObject)args["oncompletetarget"]).SendMessage ((string)args["oncomplete"]);
	}

	/// <summary>
	/// easeInOutElastic: a swing about the start that grows, then one about the end that dies away.
	/// </summary>
	static float Ease (float t) {
		if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
		double period = 0.45, wave = Math.Sin ((2 * t - 1 - period / 4) * 2 * Math.PI / period);
		return (float)(t < 0.5 ? -0.5 * Math.Pow (2, 10 * (2 * t - 1)) * wave : 0.5 * Math.Pow (2, -10 * (2 * t - 1)) * wave + 1);
	}
}
