/*
 * Spins the object 1 degree about its Y axis each frame.
 */
using UnityEngine;

public class truckRotation : MonoBehaviour
{
	void Start () {
		
	}
	
	void Update ()
	{
		transform.Rotate(0, 1, 0);
	}
}
