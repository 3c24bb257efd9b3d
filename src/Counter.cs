using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the level's intro: the controls that wait for it (Handbrake, the Siren and Camera buttons)
/// work once IsCameraAnimated is set. Complete is set when the level is won.
/// </summary>
public class Counter : MonoBehaviour {

	public static bool Complete;
	public static bool IsCameraAnimated;
	/// <summary>
	/// Seconds of game time, so the intro holds while the objective dialogue stops time.
	/// </summary>
	public float introTime = 3f;

	IEnumerator Start () {
		Complete = false;
		IsCameraAnimated = false;
		yield return new WaitForSeconds (introTime);
		IsCameraAnimated = true;
	}
}
