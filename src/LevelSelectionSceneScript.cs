/*
 * Shows the level grid with lock icons past the saved "levels" count. Clicking picture i loads
 * scene i + 3 if that level is unlocked. Back waits half a second, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionSceneScript : MonoBehaviour {

	
	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	
	int totalLevels=10;
	int unlockedLevels;
	int selectedLevel;
	bool IsShowLevelLockDialogue;

		// Use this for initialization
	void Start () {
 		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
 		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		
		// A missing or zero count is raised to 1, so the first level is always open.
		if(PlayerPrefs.GetInt("levels",0)==0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		Debug.Log(unlockedLevels);
		LevelLockDisplay(unlockedLevels);
	
	}

	// Update is called once per frame
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
						if (Physics.Raycast (ray, out hit)) {
				for (int i=0; i<LevelPictures.Length; i++) {
								if (hit.collider.gameObject == LevelPictures [i].gameObject && !IsShowLevelLockDialogue) {
										CheckLevelLocked (i);
								}
						}

				if (hit.collider.gameObject == Backbutton) {
					audio.PlayOneShot (sound_touch);
					StartCoroutine (WaitForLevel ());
					Constants.gamepause = false;
				}

		}
		}
	}

	public void sound_click()
	{
		audio.PlayOneShot (sound_touch);
	}

	public void CheckLevelLocked (int levelIndex)
	{
		Debug.Log("no of unlocked levels = "+unlockedLevels);
		audio.PlayOneShot(sound_touch);
		// With unlockedLevels at 2, pictures 0 and 1 load scenes 3 and 4; picture 2 is only
		// logged.
		if(levelIndex<unlockedLevels)
		{
			PlayerPrefs.SetInt("level",(levelIndex+1));
			PlayerPrefs.Save();
			loading.SetActive(true);
			// The offset of 3 lines up with the level's timer lookup, timePerLevel[loadedLevel -
			// 3].
			Application.LoadLevel(levelIndex+3);
		}
		else
		{
			Debug.Log(levelIndex);
		}
	}

	public void LevelLockDisplay(int unlocked)
	{

		// Locks are shown from index unlocked onward. With 3 unlocked levels, Locks[3] and every later
		// one are made visible.
		for(int i=unlocked;i<Locks.Length;i++)
		{
			Locks[i].SetActive(true);
		}
	}

	IEnumerator WaitForLevel() {
		
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
	}
}
