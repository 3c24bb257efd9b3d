using UnityEngine;

/// <summary>
/// Logs the rigidbody's speed every frame.
/// </summary>
public class distance : MonoBehaviour {

private Vector3 currentpos;
void Start(){
currentpos=transform.position;
}
void Update(){

Vector3 distance=transform.position-currentpos;
Debug.Log(rigidbody.velocity.magnitude);

}
}
