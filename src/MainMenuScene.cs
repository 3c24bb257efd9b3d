using UnityEngine;

public class MainMenuScene : MonoBehaviour {
	
	public GameObject backGroundImage;
	public GameObject PlayButton;
	public GameObject FeedBack;
	public GameObject MoreApps;
	RaycastHit hit;
	public AudioClip Click;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	public GameObject rateUsDialoge;
	public GameObject yes;
	public GameObject No;
	bool isDisable;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		MoPubAds.loadAd(MoPubAds._interstitialOnPause);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showBanner();
		if(!Constants.gamepause)
		{
			Debug.Log("In main menu = "+Constants.gamepause);
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}
		isDisable=false;

		if (Application.platform == RuntimePlatform.Android){
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic <AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");


		}

		ShowDailoge ();
	
	

	}


	void ShowDailoge()
	{
			if (PlayerPrefs.GetInt ("rateus") > 1 && PlayerPrefs.GetInt ("rateus") < 3) {
				rateUsDialoge.SetActive (true);
				PlayerPrefs.SetInt("rateus",0);
				isDisable = true;
			} else if(PlayerPrefs.GetInt("rateus")==2){
				PlayerPrefs.SetInt("rateus",0);
			}

	}

	void OnApplicationQuit()
	{
	}

	void LikeUS()
	{
	}


	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape))
		{
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
			if(Application.platform ==RuntimePlatform.Android)
			{
				exitClassObject.Call("ShowExitDialog");

			}
			
		}

		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray ,out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(hit.collider.gameObject ==PlayButton && !isDisable)
				{
					audio.PlayOneShot(Click);
					Application.LoadLevel(1);
				}

				if(hit.collider.gameObject ==FeedBack && !isDisable)
				{
					audio.PlayOneShot(Click);
					#if UNITY_ANDROID
					AndroidJavaObject currentActivity;
					AndroidJavaClass jc;
					jc = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
					currentActivity = jc.CallStatic<AndroidJavaObject>("instance"); 
					currentActivity.Call("sendEmail",AGameUtils.EMAIL_SUBJECT,AGameUtils.PACKAGE_NAME,AGameUtils.EMAIL_VERSION,AGameUtils.EMAIL_ID);
					#endif
				}

				if(hit.collider.gameObject ==MoreApps && !isDisable)
				{
					audio.PlayOneShot(Click);
					#if UNITY_ANDROID
					Application.OpenURL(AGameUtils.MORE_APPS_URL);
					#endif

				}

				if(hit.collider.gameObject ==yes)
				{
					rateUsDialoge.SetActive(false);
					audio.PlayOneShot(Click);
					LikeUS();
					PlayerPrefs.SetInt("rateus",3);
					isDisable = false;
				}

				if(hit.collider.gameObject ==No)
				{
					rateUsDialoge.SetActive(false);
					audio.PlayOneShot(Click);
					isDisable = false;
				}

				
			}
		}
	}

	
	
	
}
