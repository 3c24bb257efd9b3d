// Small working replacement of VehicleControl, an outside vehicle physics asset that no registry
// serves: while enabled it drives its truck forward at a speed that grows with carSetting.carPower
// and turns it by RotateArrow.SteeringEular; the handbrake holds it.
using System;
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	[Serializable]
	public class CarSetting {
		public float carPower = 2000;
	}

	public CarSetting carSetting = new CarSetting ();
	/// <summary>
	/// Degrees a second at full steering.
	/// </summary>
	public float turnSpeed = 45;
	bool handbrake;

	/// <summary>
	/// Switches the handbrake on or off.
	/// </summary>
	public void BrakeCar () {
		handbrake = !handbrake;
	}

	void Update () {
		if (handbrake) return;
		transform.Rotate (0, RotateArrow.SteeringEular * turnSpeed * Time.deltaTime, 0);
		transform.position = transform.position + transform.forward * (carSetting.carPower / 100 * Time.deltaTime);
	}
}
