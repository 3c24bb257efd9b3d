using UnityEngine;

/// <summary>
/// The truck's police lights and siren. Ison switches them: on, the lights flash in turn every
/// flashTime seconds and the AudioSource loops the siren; off, all are dark and the siren stops.
/// </summary>
public class PoliceLights : MonoBehaviour {

	public Light[] lights;
	public float flashTime = 0.2f;
	bool isOn;
	int current;
	float nextFlash;

	void Start () {
		LightsOff ();
	}

	void LightsOff () {
		foreach (Light L in lights) {
			L.enabled = false;
		}
	}

	public void Ison () {
		isOn = !isOn;
		if (isOn) {
			audio.loop = true;
			audio.Play ();
			nextFlash = Time.time;
		} else {
			audio.Stop ();
			LightsOff ();
		}
	}

	void Update () {
		if (isOn && Time.time >= nextFlash) {
			nextFlash = Time.time + flashTime;
			current = (current + 1) % lights.Length;
			for (int i = 0; i < lights.Length; i++) {
				lights[i].enabled = i == current;
			}
		}
	}
}
