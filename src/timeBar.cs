/*
 * On start, replaces the scene's TimerGame object: the old one is destroyed and the Main Camera's
 * GameController is asked to create a new timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeBar : MonoBehaviour
{
	private Image image;
	private float temp = 1;
	private float dummy = 5.5f;
	private GameObject timer;
	public GameObject[] power;
	
	void Start ()
	{
		image = transform.GetComponent<Image>();

		timer = GameObject.Find("TimerGame");
		Destroy(timer);
		GameObject.Find("Main Camera").GetComponent<GameController>().CreateTimer();
		fuelTimer();
	}

	

	
	public void fuelTimer()
	{
		
	}


	private void Update()
	{
		
	}
}
