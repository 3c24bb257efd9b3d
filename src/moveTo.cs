/*
 * Drives a NavMeshAgent through the target waypoints in order.
 */
using UnityEngine;

public class moveTo : MonoBehaviour
{

	public Transform[] target;
	private float distance;
	private int counter;
	private NavMeshAgent agent;

	
	void Start ()
	{
		agent = gameObject.GetComponent<NavMeshAgent>();
		counter = 0;
		distance = 0;
		
	}
	
	void Update () {
		Debug.Log("Distance = "+distance);
		if (counter < target.Length)
		{
			Debug.Log("targer - "+target.Length);
			Debug.Log(counter);
		
			// The destination is set again every frame while a waypoint remains.
			agent.SetDestination(target[counter].position);
			distance = Vector3.Distance(transform.position, target[counter].transform.position);
			// Within 18 units the next waypoint is taken; once counter reaches target.Length,
			// Update stops setting destinations and leaves the agent on its last one.
			if (distance < 18 )
			{
				counter++;
			}
		}
	}

	void movement()
	{
		Debug.Log("Movement");
		while (counter < target.Length)
		{
			distance = Vector3.Distance(transform.position, target[counter].transform.position);
			Debug.Log("Distance = "+distance);
			Debug.Log(counter);
			if (distance < 2)
			{
				agent.SetDestination(target[counter].position);
				counter++;
			}
		}
	}

}
