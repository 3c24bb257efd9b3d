/*
 * Logs this object's rigidbody speed to the console every frame.
 */
using UnityEngine;

public class distance : MonoBehaviour {

private Vector3 currentpos;
void Start(){
currentpos=transform.position;
}
void Update(){

Debug.Log(rigidbody.velocity.magnitude);

}
}
