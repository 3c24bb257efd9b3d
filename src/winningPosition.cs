using UnityEngine;

public class winningPosition : MonoBehaviour {

	RaycastHit hit;

	
	void Start () {
		
	}
	

	void Update () {

		// Raises the counter every frame the downward ray hits "finishPosition", not just once per
		// arrival.
		if (Physics.Raycast(transform.position, -transform.up *2, out hit))
		{
			
			Debug.DrawRay(transform.position, -transform.up *2 , Color.green);
			Debug.Log(hit.collider.tag);
			if (hit.collider.tag == "finishPosition")
			{
				Debug.Log("in finsdfjs");
				winingScript.counter++;
				Debug.Log("counter "+winingScript.counter);
				
			}
			
		}
		
		
	}

	private void OnTriggerEnter(Collider col)
	{
		Debug.Log("trigggerrr");
		if (col.gameObject.tag == "Finish")
		{
			Debug.Log("Finish");
		}
	}
}
