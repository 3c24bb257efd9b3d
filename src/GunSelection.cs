/*
 * Runs the truck shop. One object from Guns is shown at a time, and the left and right buttons
 * step Currentindex within the array. A truck is owned when the PlayerPrefs key "Car" plus its
 * index equals 1. Prices come from gunPoints and are paid from the saved "Score". Select saves the
 * shown truck's object name as "TruckName", which the level reads, and loads scene 2. At the end
 * of each frame the lock icon and buy button are reset from the saved ownership of shownTruck.
 */
using UnityEngine;
public class GunSelection : MonoBehaviour {

	public TextMesh txTotalSocre;

	public GameObject Locked;
	public GameObject[] Guns;
	/// <summary>
	/// Index into Guns of the truck on screen; shownTruck follows it and is what the lock display
	/// and buying use.
	/// </summary>
	int Currentindex;

	bool IscurrentGunLocked;

	int  Totalscore;
	int[] gunPoints;

	int shownTruck;

	public GameObject right;
	public GameObject left;
	RaycastHit hit;
	public GameObject Select;
	public GameObject buyButton;
	public GameObject backButton;
	public GameObject cashDialogue;
	public GameObject okButton;
	public string truckName;
	public Camera cam;
	public AudioClip buttonClick;
	public GameObject loading;
	public GameObject gunObj;

	void Start () {
		PlayerPrefs.SetString("SelectedTractor","Tractor");
		Time.timeScale = 1f;
		txTotalSocre.text = " "+PlayerPrefs.GetInt ("Score").ToString () + "$";
		Totalscore = PlayerPrefs.GetInt ("Score");
		// Prices by Guns index: the first truck is free, then 4000 and 8000.
		gunPoints = new int[] { 0, 4000, 8000};

	
		// Starts at 1, so only Guns[0] stays visible at first.
		for (int i = 1; i <Guns.Length; i++) 
		{
			Guns[i].SetActive(false);
			Debug.Log ("trucks = " + Guns[i].name);
		}
		

		IscurrentGunLocked = false;
		Currentindex=0;
	      // shownTruck is still 0 here, so the first truck is always marked as owned.
	      PlayerPrefs.SetInt("Car"+shownTruck,1);
	}
	
	// Update is called once per frame
	void Update () {
	

		Ray ray = cam.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown (0)) 
		{
			if(Physics.Raycast(ray ,out hit))
			{
				
				// Plays the click for any collider hit, whether or not it is a button.
				audio.PlayOneShot(buttonClick);

				// The bound tests keep Currentindex between 0 and Guns.Length - 1.
				if(hit.collider.gameObject ==left && Currentindex>0)
				{
					PlayerPrefs.SetString("SelectedTractor","Tractor");
					Guns[Currentindex].SetActive(false);
					Currentindex--;
					Guns[Currentindex].SetActive(true);
					shownTruck=Currentindex;
				}

				if(hit.collider.gameObject ==right && Currentindex<(Guns.Length-1))
				{
					
					PlayerPrefs.SetString("SelectedTractor","Tractor1");
					Guns[Currentindex].SetActive(false);
					Currentindex++;
					Guns[Currentindex].SetActive(true);
					if(Currentindex>0)
					{
						shownTruck=Currentindex;
					}
				}

				if(hit.collider.gameObject ==okButton)
				{
					cashDialogue.SetActive(false);
				}

				if(hit.collider.gameObject ==Select)
				{
					if(!IscurrentGunLocked)
					{
						loading.SetActive(true);
						truckName = Guns[Currentindex].name;
						Debug.Log("Truck name = "+truckName);

							// The level turns on a truck by matching this name against "truck1"
							// and "truck2", so the Guns object names must match.
							PlayerPrefs.SetString("TruckName",truckName);
							Application.LoadLevel(2);


					}
					else
					{
						cashDialogue.SetActive(true);
					}

				}

				if(hit.collider.gameObject ==buyButton)
				{
					CheckLocked(shownTruck);
					Debug.Log(shownTruck);
				}
				if(hit.collider.gameObject == backButton)
				{
					Application.LoadLevel (0);
				}

			
			}
		}

		// The lock state is recomputed every frame from PlayerPrefs for the truck at shownTruck, so a
		// purchase shows up on the next frame.
		if (PlayerPrefs.GetInt("Car"+shownTruck) == 1) {
			Locked.SetActive (false);
			buyButton.SetActive(false);
			IscurrentGunLocked = false;
			PlayerPrefs.SetString("SelectedCar",Guns[shownTruck].name);

				} 
		else 
		{
			IscurrentGunLocked = true;
			buyButton.SetActive(true);
				Locked.SetActive (true);
		}
	}
	void CheckLocked (int current)
	{
		// Money that covers the price buys, so exactly 4000 buys the 4000 truck. Index 0 can never
		// be bought, since it is already free.
		if (Totalscore >= gunPoints [current] && current > 0) {
			Debug.Log ("here = " + gunPoints [current]);
			Totalscore -= gunPoints [current];
			PlayerPrefs.SetInt ("Score", Totalscore);
			txTotalSocre.text = " " + PlayerPrefs.GetInt ("Score").ToString () + "$";
			IscurrentGunLocked = false;
			PlayerPrefs.SetInt("Car"+shownTruck,1);
			PlayerPrefs.SetString("SelectedCar",Guns[current].name);
			}
			else
			{
				IscurrentGunLocked = true;
			}

	}
}
