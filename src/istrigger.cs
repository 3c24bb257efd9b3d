/*
 * Runs the player truck's boost and pickups and decides the race result at the finish line. Update
 * raycasts under the mouse from Hcamera, and a click on boostButton raises carPower and starts
 * booster. OnTriggerEnter matches tags: cylinder enables the boost button, fuel adds time through
 * the TimerGame Timer, and Finish counts on the static winingScript.counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class istrigger : MonoBehaviour
{
	public GameObject boostButton;
	public Camera Hcamera;
	public GameObject Cam1;
	public GameObject fuelBar;
	public GameObject truckCollider;
	public GameObject truckcollider1;
	public GameObject[] fueel;
	private int position;
	private int winCounter = 0;

    RaycastHit hit;
	// Use this for initialization
	void Start ()
	{
		Debug.Log("level = "+(Application.loadedLevel - 2));
		
	}
	
	// Update is called once per frame
    void Update()
    {
		
		Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray,out hit))
        {
			if (Input.GetMouseButtonDown(0))
			{
				if (hit.collider.gameObject == boostButton)
				{
					// Stops the booster already running, so its next reset can't cut this boost short.
					StopCoroutine("booster");
					// The selected truck comes from the TruckName preference, and any value other
					// than truck1 or truck2 is treated as truck3.
					if (PlayerPrefs.GetString("TruckName")== "truck1")
					{
						GameObject.Find("truck1").GetComponent<VehicleControl>().carSetting.carPower=2200;
						StartCoroutine("booster");

					}
					else if (PlayerPrefs.GetString("TruckName")== "truck2")
					{
						GameObject.Find("truck2").GetComponent<VehicleControl>().carSetting.carPower=1700;
						StartCoroutine("booster");
					}
					else
					{
						GameObject.Find("truck3").GetComponent<VehicleControl>().carSetting.carPower=2000;
						StartCoroutine("booster");
					}
					boostButton.SetActive(false);
				}
			}
        }
		
    }

	/// <summary>
	/// Waits 10 seconds, resets the selected truck to its base power (2000, 1000 or 1600), then
	/// starts itself again, so base power is reapplied every 10 seconds until a click stops it.
	/// </summary>
	IEnumerator booster()
	{
		yield return new WaitForSeconds(10);
		if (PlayerPrefs.GetString("TruckName") == "truck1")
		{
			GameObject.Find("truck1").GetComponent<VehicleControl>().carSetting.carPower=2000;
			StartCoroutine("booster");

		}
		else if (PlayerPrefs.GetString("TruckName") == "truck2")
		{
			GameObject.Find("truck2").GetComponent<VehicleControl>().carSetting.carPower=1000;
			StartCoroutine("booster");
		}
		else
		{
			GameObject.Find("truck3").GetComponent<VehicleControl>().carSetting.carPower=1600;
			StartCoroutine("booster");
		}
	}
	void OnCollisionEnter(Collision col)
	{
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.collider.tag == "cylinder")
		{
			boostButton.SetActive(true);
			col.collider.gameObject.SetActive(false);
			Debug.Log(col.gameObject.name);
		}
		if (col.collider.tag == "fuel")
		{
			Debug.Log("fuel");
			GameObject.Find("TimerGame").GetComponent<Timer>().increaseTime();
			col.collider.gameObject.SetActive(false);
		}
		if (col.collider.tag == "Finish")
		{
			// Racers share this counter, which is reset to 0 when winingScript starts. Outside
			// level 12 its value is this truck's place: 1 shows message 2, while 2 or more, as
			// when another racer already finished, shows message 3.
			winingScript.counter++;
			position = winingScript.counter;
			Debug.Log("from is trigget couter = "+winingScript.counter);
			// On level 12 the finish is crossed twice: the first time makes the truck collider a
			// trigger and brings the fuel objects back, and only the second crossing (winCounter
			// 2) shows message 2.
			if (Application.loadedLevel == 12)
			{
				truckCollider.GetComponent<BoxCollider>().isTrigger = true;
				winCounter++;
				for (int i = 0; i < fueel.Length; i++)
				{
					fueel[i].SetActive(true);
				}
				if (winCounter == 2)
				{
					Debug.Log("Win counter = "+winCounter);
					Cam1.SetActive(false);
					fuelBar.SetActive(false);
					GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
				}
			}
			else if (winingScript.counter == 1  )
			{
				Cam1.SetActive(false);
				fuelBar.SetActive(false);
				GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
			}
			else
			{
				GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);
				Debug.Log("fail conter = "+ winingScript.counter);
			}
			
		}
	}
}
