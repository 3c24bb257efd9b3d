using UnityEngine;

public class winningPosition : MonoBehaviour {

	RaycastHit hit;

	
	void Start () {
		
	}
	

	void Update () {

		// Raises the counter once, when the downward ray first hits "finishPosition": the script
		// then stops, so a truck resting there counts as one arrival.
		if (Physics.Raycast(transform.position, -transform.up *2, out hit))
		{
			
			Debug.DrawRay(transform.position, -transform.up *2 , Color.green);
			Debug.Log(hit.collider.tag);
			if (hit.collider.tag == "finishPosition")
			{
				Debug.Log("in finsdfjs");
				winingScript.counter++;
				enabled = false;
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
