/*
 * Runs one level of play. Start turns on the truck named in the saved "TruckName" value, points
 * the main camera at it, freezes time behind the objective dialog, and starts a timer sized from
 * timePerLevel. Update casts a ray from Hcamera at the pointer and, on a left click, acts on
 * whichever button collider was hit. The static isPaused and isGameover flags are shared with
 * other scripts such as Handbrake. GameOverMessage ends the round: it starts a coroutine that
 * waits, shows the result dialog and scores, and then sets Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameController : MonoBehaviour {

	/// <summary>
	/// Reused by every raycast in Update; it holds only the most recent hit.
	/// </summary>
	RaycastHit hit;
	public Camera Hcamera;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject okButton;
	public GameObject objectiveDialogue;
	public GameObject fuelbar;
	public GameObject Pausebutton;
	public GameObject PauseDialoge;
	public GameObject Gamedialoge;
	public GameObject ResumeButton;
	public GameObject MainMenu;
	public GameObject Restart;
	public GameObject Nextbutton;
	public GameObject  RestartGameDailog;
	public GameObject  Mainmenudialog;
	public VehicleControl[] vc;
	/// <summary>
	/// Static, so the value survives a scene load; Start resets both flags for each level.
	/// </summary>
	public static bool isPaused;
	public static bool isGameover;
	public RotateArrow[] ra;
	public Sprite ThiefEscaped;
	public Sprite civilianKilled;
	public TextMesh MoneyScore;
	public TextMesh TimeScore;
	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;

	public static int[] timePerLevel;
	Timer t;
	bool showads;
	GameObject Siren;
	bool sirenPlayed;
	public AudioSource[] sirensource;
	SpriteRenderer Sp;

	PoliceLights PL;
	public GameObject InsideCamera;
	public GameObject CameraButton;
	Vector3 StartCameraposition;
	public AudioClip Vocal;
	public AudioClip GamePlaySound;

	GunSelection gs;
	void Start () {
		showmission ();
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._locGamePauseRestart);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

		MoPubAds.loadAd(MoPubAds._interstitialOnPause);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn);

		Debug.Log("from car "+PlayerPrefs.GetString("TruckName"));
		// Any other value, including an unset key, falls through to Truck3.
		if(PlayerPrefs.GetString("TruckName")=="truck1")
		{
			Truck1.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target =Truck1.transform;
			cam1.SetActive(true);

		
		}
		else if(PlayerPrefs.GetString("TruckName")=="truck2")
		{
			Truck2.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target =Truck2.transform;
			cam2.SetActive(true);
		}
		else
		{
			Truck3.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target =Truck3.transform;
			cam3.SetActive(true);
		}


		Vocal = (AudioClip)Resources.Load("Sounds/Vocal", typeof(AudioClip));

		GamePlaySound = (AudioClip)Resources.Load("Sounds/GP", typeof(AudioClip));
		// Sets up this object's first AudioSource to loop the gameplay clip instead of playing on
		// its own.
		transform.GetComponent<AudioSource>().playOnAwake = false;
		transform.GetComponent<AudioSource>().clip=GamePlaySound;
		transform.GetComponent<AudioSource>().loop = true;

		RenderSettings.fogDensity =0f;
		SetDirectionalLight ();
		StartCameraposition = transform.position;
		isPaused = false;
		isGameover = false;
		// Seconds per level, indexed by level. CreateTimer below runs the timer for this level's
		// entry, so the table is filled first.
		timePerLevel = new int[] {  
			60, 25, 25, 25,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100
		 };
		CreateTimer ();
		Siren = GameObject.Find ("Siren");
		// Collects every AudioSource on this object, including the one set up for the gameplay
		// clip above.
		sirensource =transform.GetComponents<AudioSource>();
		MoneyScore.anchor = TextAnchor.MiddleLeft;
		TimeScore.anchor = TextAnchor.MiddleLeft;
		MoneyScore.characterSize = 13;
		TimeScore.characterSize = 13;
		MoveTheLevelNumber ();
	
		PL = FindObjectOfType (typeof(PoliceLights)) as PoliceLights;

	} 


	void MoveTheLevelNumber()
	{
		Sp=GameObject.Find("Names").GetComponent<SpriteRenderer>();
		// The sprite is chosen by scene index minus 2, so scene 3 loads "Names/l1".
		Sprite s = (Sprite)Resources.Load("Names/l"+(Application.loadedLevel-2), typeof(Sprite));
		Sp.sprite =s;
		// Slides the name sprite to x 7.06 over 2.5 seconds; oncomplete then calls MoveBack on
		// this object to slide it out to x 20.9.
		iTween.MoveTo(Sp.gameObject, iTween.Hash("x",7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete","MoveBack", "oncompletetarget", transform.gameObject));
	}

	void MoveBack()
	{
		iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 20.9f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
	}



	void LateUpdate()
	{
	
	}

	// Update is called once per frame
	void Update () {
		Debug.Log (Time.timeScale);
	
		// Click handling runs only when the ray hits a collider. Each button is tested with its
		// own if, not else-if, so every matching branch runs.
		Ray ray = Hcamera.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray ,out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Pausing is ignored once the round has ended.
				if(hit.collider.gameObject ==Pausebutton && !isGameover)
				{
					GamePause();
					audio.PlayOneShot(TouchSound);

				}

				if(hit.collider.gameObject ==Restart)
				{
					audio.PlayOneShot(TouchSound);
					MoPubAds.showAd(MoPubAds._interstitialOnPause);
					RestartGame();
				}
				
				if(hit.collider.gameObject ==okButton)
				{
					Debug.Log("Ok button");
					// Lifts the time freeze set by showmission and turns the truck controls back
					// on.
					Time.timeScale=1f;
					objectiveDialogue.SetActive(false);
					showControls();
				}
				if(hit.collider.gameObject ==ResumeButton)
				{

					audio.PlayOneShot(TouchSound);
					
					ResumeGame();
				}

				if(hit.collider.gameObject ==Nextbutton)
				{
					audio.PlayOneShot(TouchSound);
					NextButton();
				}
				if(hit.collider.gameObject ==MainMenu)
				{
					audio.PlayOneShot(TouchSound);
					RateUS ();
					MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn);
					MainMenuDialoge();
				}
				
				if(hit.collider.gameObject == Mainmenudialog)
				{
					Constants.gamepause=false;
					audio.PlayOneShot(TouchSound);
					RateUS ();
					MainMenuDialoge();
				}

				if(hit.collider.gameObject == RestartGameDailog)
				{
					audio.PlayOneShot(TouchSound);
					
					RestartGame();
				}

				if(hit.collider.gameObject ==Siren)
				{
					// The siren and the camera toggle act only during live play: the level is not
					// complete, the game is not paused or over, and Counter.IsCameraAnimated is
					// true.
					if(!Counter.Complete && !isPaused && !isGameover && Counter.IsCameraAnimated)
					{
						PL.Ison();
					}
				}
				if(hit.collider.gameObject ==CameraButton)
				{
					if(!Counter.Complete && !isPaused && !isGameover && Counter.IsCameraAnimated)
					{
					if(InsideCamera.activeSelf)
					{
						InsideCamera.SetActive(false);
					}
					else
					{
						InsideCamera.SetActive(true);
					}
				}
				}
			}
		}
	}

	void CameraMove()
	{
	}



	public void CreateTimer()
	{
				GameObject g =new GameObject("TimerGame");
				t=g.AddComponent<Timer>();
				// Scene 3 reads index 0 (60 seconds) and scene 4 reads index 1 (25 seconds).
				// Scenes before 3 would give a negative index.
				t.SetTimeDuration (timePerLevel[Application.loadedLevel - 3]);
				t.Start ();
	
	}

	/// <summary>
	/// A timeScale of 0 also stops physics and scaled WaitForSeconds until ResumeGame sets it back
	/// to 1.
	/// </summary>
	void GamePause()
	{

		Constants.gamepause = true;
		PauseDialoge.SetActive (true);
		Time.timeScale=0f;
		isPaused = true;
	}

	/// <summary>
	/// Raises the "rateus" counter by one per call, stopping at 2. The main menu reads this counter
	/// when it starts.
	/// </summary>
	void RateUS()
	{
			if (PlayerPrefs.GetInt("rateus") < 2) {
				PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus") + 1);
			} 

		PlayerPrefs.SetInt("ad_flag",  2);
	}
	void NextButton()
	{
				Application.LoadLevel (Application.loadedLevel + 1);
	}
	

	/// <summary>
	/// Time.timeScale carries over across scene loads, so it is restored to 1 before the menu scene
	/// loads.
	/// </summary>
	void MainMenuDialoge()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}
	
	void ResumeGame()
	{

		PauseDialoge.SetActive (false);
		Time.timeScale=1f;
		isPaused = false;
	}
	
	void RestartGame()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// val 1 means time ran out, 2 means the level was won, and 3 means a civilian was killed. Any
	/// other value changes nothing.
	/// </summary>
	public void GameOverMessage(int val)
	{

		if (val == 1) {
			StartCoroutine (TimesUp ());
			isGameover = true;
			showads=true;
			t.pause ();
			audio.PlayOneShot (Fail);
			fuelbar.SetActive (false);


		}

		if (val == 2) {
			Counter.Complete = true;
			StartCoroutine (GameComplete ());
			isGameover = true;
			showads=true;
			t.pause ();
			audio.PlayOneShot (Win);
			
		}


		if (val == 3) {
			StartCoroutine (CivilianKilled ());
			isGameover = true;
			showads=true;
			t.pause ();
			audio.PlayOneShot (Fail);

			fuelbar.SetActive (false);
		}

		if(showads)
		{
			if(Application.platform ==RuntimePlatform.Android)
			{
				showads=false;
			}
		}
		
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so the 2-second delay only passes while timeScale is
	/// above 0.
	/// </summary>
	IEnumerator TimesUp ()
	{
		yield return new WaitForSeconds (2);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		if(Application.platform ==RuntimePlatform.Android)
		{
			Gamedialoge.SetActive (true);
		}
		Gamedialoge.GetComponent<SpriteRenderer> ().sprite = ThiefEscaped;
		Nextbutton.SetActive (false);

		TimeScore.gameObject.SetActive (true);
		// Shows the stored "time" and "Score" values unchanged; only a win adds to the score.
		TimeScore.text = PlayerPrefs.GetInt ("time").ToString () + " Sec";
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
		// Freezes the game behind the result dialog; only the dialog buttons, which reload or
		// leave the scene, get out of this state.
		Time.timeScale = 0f;
		
	}


	IEnumerator GameComplete()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		yield return new WaitForSeconds (3);
		if(Application.platform ==RuntimePlatform.Android)
		{
		Gamedialoge.SetActive (true);
		}
		t.pause ();

		// Scene 3 is level 1. With "levels" at 1, the test 1 <= 1 passes and "levels" becomes 2,
		// unlocking the next level. Replaying scene 3 later changes nothing.
		if (PlayerPrefs.GetInt ("levels") <= Application.loadedLevel - 2) {
			PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels") + 1);
				} 



		// The Next button is offered only for scene indexes below 12.
		if(Application.loadedLevel <12)
		{
			Nextbutton.SetActive (true);
		}
		else
		{
			Nextbutton.SetActive (false);
		}
		TimeScore.gameObject.SetActive (true);
		MoneyScore.gameObject.SetActive (true);
		// ScoreCalculate adds 1000 to the stored score and saves it, so 2500 becomes 3500.
		MoneyScore.text = ScoreCalculate ().ToString ();
		TimeScore.text = PlayerPrefs.GetInt ("time").ToString () + " Sec";
		Time.timeScale = 0f;
	}
	
	
	IEnumerator CivilianKilled()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		yield return new WaitForSeconds (2);
		if(Application.platform ==RuntimePlatform.Android)
		{
			t.pause ();
		}
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<SpriteRenderer> ().sprite = civilianKilled;
		Nextbutton.SetActive (false);
		
		TimeScore.gameObject.SetActive (true);
		TimeScore.text = PlayerPrefs.GetInt ("time").ToString () + " Sec";
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
		Time.timeScale = 0f;
		
		
	}


	int ScoreCalculate()
	{
		int Score;
		// Both branches give 1000 plus the stored score: a stored 0 gives 1000 either way.
		Score = ((PlayerPrefs.GetInt ("Score") == 0) ? 1000 : 1000 + PlayerPrefs.GetInt ("Score"));
		PlayerPrefs.SetInt ("Score", Score);
		return Score;
	}

	void SetDirectionalLight()
	{
		// Sets the scene's "Directional light" to a fixed intensity of 0.8 on every level start.
		Light DI=GameObject.Find("Directional light").light;
		float defaultDI=0.8f;
		DI.intensity=defaultDI;
		
	}

	/// <summary>
	/// Holds the level on the objective dialog with time frozen and controls off until the ok
	/// button is clicked.
	/// </summary>
	void showmission(){
		objectiveDialogue.SetActive (true);
		hideControls();
		Time.timeScale=0f;
		isPaused = true;
	}

	/// <summary>
	/// Disables every VehicleControl and RotateArrow in the inspector arrays; showControls enables
	/// the same set.
	/// </summary>
	void hideControls(){
		foreach(VehicleControl V in vc){
			V.enabled=false;
		}
		foreach (RotateArrow h in ra) {
			h.enabled=false;
		}
	}
	void showControls(){
		foreach(VehicleControl V in vc){
			V.enabled=true;
		}
		foreach (RotateArrow h in ra) {
			h.enabled=true;
		}
	}
}
