/*
 * Holds the static finishing counter shared by all racers, reset to 0 when this script starts.
 */
using UnityEngine;

public class winingScript : MonoBehaviour
{
	public static int counter;
	
	void Start ()
	{
		counter = 0;
	}
	
	void Update () {
		Debug.Log("sc = "+counter);
		if(counter == 4)
		{
			Debug.Log(counter);
			Debug.Log("updateeee");
		}
	}





	private void OnTriggerEnter(Collider col)
	{
	}
}
