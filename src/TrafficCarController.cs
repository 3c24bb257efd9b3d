/*
 * Drives an AI traffic car around a looped list of waypoints. Each frame Update casts up to three
 * 10-unit sensor rays. A blocking hit gives the four wheel colliders brake torque for that frame;
 * otherwise they get 0.6·enginePower motor torque and the tyre meshes spin. SteerTheCar runs every
 * frame either way.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour {
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public float enginePower;
	public float power=0;
	public float brake=0;
	public float steer=0;
	public bool isForwardGear=false;
	private bool apply_gas;
	private bool apply_brakes;
	public float maxSteer=30;
	public Vector3 CenterOfMAss;
	[HideInInspector]
	public int waypoint;
	public float divider=30f;
	public Transform[] target;
	public Quaternion rotation;
	public Transform temp;
	RaycastHit hit;
	
	public float AreaforChangePAth;
	public float Rayheight;
	public float RightSensorlength;
	public float distancrFromBody;
	public float LeftSensorlength;
	public float RightAngle;
	public float LeftAngle;
	// Use this for initialization
	 void Start () {
		apply_gas = true;
		apply_brakes = false;
		 // With no stored steer value this is 270/15 = 18.
		 divider = 270f / PlayerPrefs.GetInt("steer",15);
		// The inspector vector is applied in the rigidbody's local space.
		rigidbody.centerOfMass = CenterOfMAss;
	}
	 void Update () {

// The side rays are cast only when the forward ray misses. Any forward hit brakes, while side hits
// brake unless the collider is tagged Grass or Street.
if(Physics.Raycast(transform.position +  transform.up * Rayheight, transform.forward, out hit, 10))
{
		
			
			Debug.DrawLine(transform.position +  transform.up * Rayheight, hit.point, Color.red);
			if(hit.collider.gameObject)
	{
		apply_gas=false;
		}
		}
	else if(Physics.Raycast(transform.position +  transform.right*RightSensorlength+ transform.forward *distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis (RightAngle, transform.up) * transform.forward  , out hit, 10 ))
		{
		Debug.DrawLine(transform.position +  transform.right*RightSensorlength + transform.forward *distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			if(hit.collider.tag!="Grass"&&hit.collider.tag!="Street")
			{
			
			apply_gas=false;
			}
		}
	else if(Physics.Raycast(transform.position + -transform.right*LeftSensorlength + transform.forward *distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis (-LeftAngle, transform.up) * transform.forward, out hit, 10))
		{
			Debug.DrawLine(transform.position + -transform.right*LeftSensorlength + transform.forward *distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			if(hit.collider.tag!="Grass"&&hit.collider.tag!="Street")
			{
			
			apply_gas=false;
			}		
		}

if(!apply_gas)
		{
		 BrakesTheCar();
		}
		
	 if(apply_gas)
	 {
	 	power=0.6f;
	 	CollidersPower();
	 	WheelRotation();
 		temp=target[waypoint];
	}
	// Re-armed every frame, so the car drives again on the first frame its rays find nothing
	// blocking.
	apply_gas=true;
	 SteerTheCar();
	}
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	void SteerTheCar()
	{
		// The waypoint is dropped to the car's height so the switch distance ignores height; the
		// look rotation below keeps the height difference.
		Vector3 waypointAtCarHeight = new Vector3(target[waypoint].transform.position.x,transform.position.y,target[waypoint].transform.position.z);
		Vector3 relativeWaypointPosition = transform.InverseTransformPoint (waypointAtCarHeight);
		if (relativeWaypointPosition.magnitude < AreaforChangePAth) {
			
			if(waypoint<target.Length)
			{
			waypoint++;
			}
			// Reaching the end wraps back to the first waypoint, making the route a loop.
			if(waypoint==target.Length)
			{
			waypoint=0;
			}
		}
		
		var targetRotation = Quaternion.LookRotation(target[waypoint].transform.position - transform.position);
	
			// With t = deltaTime·2 the body turns about 3% of the remaining angle per frame at 60
			// fps. Rotation is set on the transform directly, not through wheel steering.
			transform.rotation = Quaternion.Slerp(transform.rotation,  targetRotation, Time.deltaTime * 2);
				
	}
	void CollidersPower()
	{
		// Brake torque left by BrakesTheCar must be cleared first or it keeps holding the wheels.
		// Motor torque is 0.6 * enginePower.
		power=power*enginePower;
		GetCollider (0).brakeTorque = 0;
		GetCollider (1).brakeTorque = 0;
		GetCollider (2).brakeTorque = 0;
		GetCollider (3).brakeTorque = 0;

		GetCollider(0).motorTorque = power;
		GetCollider(1).motorTorque = power;
		GetCollider(2).motorTorque = power;
		GetCollider(3).motorTorque = power;

	}
	void BrakesTheCar()
	{
		GetCollider (0).motorTorque = 0;
		GetCollider (1).motorTorque = 0;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;

		// Brake torque scales with mass: a mass of 1500 gives 750 on each wheel.
		GetCollider(0).brakeTorque = (rigidbody.mass*0.5f);
		GetCollider(1).brakeTorque = (rigidbody.mass*0.5f);
		GetCollider(2).brakeTorque = (rigidbody.mass*0.5f);
		GetCollider(3).brakeTorque = (rigidbody.mass*0.5f);
	}
	void WheelRotation()
	{
	// rpm × 6 converts revolutions per minute to degrees per second, so 100 rpm turns a tyre 10°
	// per frame at 60 fps.
	tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);

	}
	
}
