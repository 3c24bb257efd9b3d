/*
 * Casts three sensor rays every frame: one straight ahead and one angled to each side. For each
 * hit it draws a red debug line and logs the collider's name. All three casts overwrite one shared
 * hit field.
 */
using UnityEngine;

public class RaycastHiter : MonoBehaviour {
RaycastHit hit;
public float distancrFromBody;
public float SensorLength;
Vector3 pos;
public float RightAngle;
public float LeftAngle;
public float RightSensorlength;
public float LeftSensorlength;
void  Start (){
	}
	
	// Update is called once per frame
	 void Update () {

CenterSensor();
	}




void CenterSensor()
	{
		 pos=transform.forward;
// The origin sits distancrFromBody units ahead of the pivot, and the ray runs SensorLength units
// along forward.
if(Physics.Raycast(transform.position +  transform.forward * distancrFromBody, pos, out hit,SensorLength))
{
Debug.DrawLine(transform.position +  transform.forward * distancrFromBody, hit.point, Color.red);
		Debug.Log(hit.collider.name);

}
	// This ray starts RightSensorlength units to the right and is turned RightAngle degrees about
	// local up. The left ray below mirrors it with a negated angle.
	if (Physics.Raycast(transform.position +  transform.right*RightSensorlength + transform.forward * distancrFromBody, Quaternion.AngleAxis (RightAngle, transform.up) * transform.forward  , out hit,SensorLength ))
			
	{
		Debug.DrawLine(transform.position +  transform.right*RightSensorlength + transform.forward * distancrFromBody, hit.point, Color.red);
			Debug.Log(hit.collider.name);
		}

			if (Physics.Raycast(transform.position + -transform.right*LeftSensorlength + transform.forward *distancrFromBody, Quaternion.AngleAxis (-LeftAngle, transform.up) * transform.forward, out hit, SensorLength))
		{
			Debug.DrawLine(transform.position + -transform.right*LeftSensorlength+ transform.forward *distancrFromBody, hit.point, Color.red);
			Debug.Log(hit.collider.name);
		}
	}



}
