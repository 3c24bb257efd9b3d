/*
 * Plays single levels through the game's commands and checks what the player sees and what is
 * stored. Each case starts from the menu, often through StartLevel, and steps game time with
 * "wait" and input with "click", "touch" and "trigger". It then reads on-screen text, components,
 * PlayerPrefs and the logged plug-in calls. Level n is expected at scene index n + 2, and several
 * checks depend on the intro and the end dialog's delays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A level: its dialogs, timer, pickups, finish, controls and the world's other vehicles.
/// </summary>
public class LevelTests : GameTest {

	[Fact]
	public void TheLevelStartsBehindItsObjectiveWithTheChosenTruck () {
		// Car1 set to 1 lets the second truck be selected without the cash dialog, so the level
		// should hold truck2 and no truck1.
		PlayerPrefs.SetInt ("Car1", 1);
		Play ("click PlayButton", "click right", "click Select", "click level1");
		VehicleControl truck = Find ("truck2").GetComponent<VehicleControl> ();
		Assert.True (Shown ("objectiveDialogue"));
		// While the objective dialog is open, time is frozen at scale 0.
		Assert.Equal (0, Time.timeScale);
		Assert.False (truck.enabled || Shown ("truck1"));
		Assert.Same (truck.transform, Find ("Main Camera").GetComponent<SmoothFollow> ().target);
		Assert.Equal ("l1", Find ("Names").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("60", Text ("TimerDisplay"));
		// The intro is expected to be over after 2.5 seconds, and the truck is only enabled then.
		Play ("click okButton", "wait 2.5");
		Assert.True (truck.enabled);
		Assert.Equal (7.06, Find ("Names").transform.position.x, 1);
		Play ("wait 2.5");
		Assert.Equal (20.9, Find ("Names").transform.position.x, 1);
	}

	[Fact]
	public void PauseHoldsTimeUntilResumeAndOffersRestartAndTheMenu () {
		StartLevel (1);
		Play ("wait 2.5", "click Pausebutton", "wait 5");
		Assert.True (Shown ("PauseDialoge"));
		// The 5 paused seconds must not count: 2.5 seconds of play read as 58 of 60, and one more
		// second as 57.
		Assert.Equal ("58", Text ("TimerDisplay"));
		Play ("click ResumeButton", "wait 1");
		Assert.False (Shown ("PauseDialoge"));
		Assert.Equal ("57", Text ("TimerDisplay"));
		Play ("click Pausebutton", "click Restart");
		Assert.True (Shown ("objectiveDialogue"));
		// Clearing the log here means the check below covers only the pause menu's MainMenu
		// button, which must not show the start interstitial.
		Log ();
		Play ("click okButton", "click Pausebutton", "click MainMenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.DoesNotContain ("showAd(interstitialOnStart)", Log ());
	}

	[Fact]
	public void WhenTheLevelsTimeRunsOutTheThiefEscapes () {
		StartLevel (2);
		Play ("wait 5.5");
		// With 25 seconds for level 2, as the "25 Sec" score shows, 5.5 seconds in reads 20 (19.5
		// shown rounded up).
		Assert.Equal ("20", Text ("TimerDisplay"));
		Play ("wait 22");
		Assert.Equal ("ThiefEscaped", Find ("Gamedialoge").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (Shown ("Nextbutton"));
		Assert.Equal ("25 Sec", Text ("TimeScore"));
		Assert.Equal ("0", Text ("MoneyScore"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void TheFuelBarLosesASegmentEachTenthOfTheLevelsTime () {
		StartLevel (1);
		// At 6 seconds a segment for level 1's 60 seconds, the waits fall on either side of the
		// first drop and then the second.
		Play ("wait 6.5");
		Assert.Equal (10, Segments ());
		Play ("wait 1");
		Assert.Equal (9, Segments ());
		Play ("wait 6");
		Assert.Equal (8, Segments ());
	}

	[Fact]
	public void TheTimerLeavesPausesOutAndMovesByIncrementAndDecrement () {
		StartLevel (1);
		Timer timer = Find ("TimerGame").GetComponent<Timer> ();
		Play ("wait 2.5");
		timer.pause ();
		Play ("wait 3");
		timer.resume ();
		// The 3 paused seconds are left out, so 2.5 seconds of play give 2; Increment lowers the
		// elapsed count and Decrement raises it.
		Assert.Equal (2, timer.GetElapsedTime ());
		timer.Increment (1);
		Assert.Equal (1, timer.GetElapsedTime ());
		timer.Decrement (1);
		Assert.Equal (2, timer.GetElapsedTime ());
		timer.Decrement (10);
		Assert.Equal (0, timer.GetElapsedTime ());
		Play ("wait 1.5");
		timer.Increment (5);
		Assert.Equal (0, timer.GetElapsedTime ());
	}

	[Fact]
	public void FuelAddsATenthOfTheTimeAndTheCylinderBoosts () {
		StartLevel (1);
		Play ("wait 7.5", "trigger fuel");
		Assert.Equal (10, Segments ());
		Play ("trigger fuel");
		// Each pickup adds 6 of level 1's 60 seconds: 60 − 7.5 + 12 = 64.5, shown as 65.
		Assert.Equal ("65", Text ("TimerDisplay"));
		// The cylinder stands again after each pickup, as a further one on the road would.
		GameObject cylinder = Find ("cylinder");
		Play ("trigger cylinder", "click boostButton", "wait 5");
		VehicleControl truck = Find ("truck1").GetComponent<VehicleControl> ();
		// A boost raises carPower from 2000 to 2200, and a second boost taken while one lasts does
		// not stack.
		Assert.Equal (2200, truck.carSetting.carPower);
		cylinder.SetActive (true);
		Play ("trigger cylinder", "click boostButton", "wait 5.5");
		Assert.Equal (2200, truck.carSetting.carPower);
		cylinder.SetActive (true);
		Play ("trigger cylinder", "wait 5");
		Assert.True (Shown ("boostButton"));
		// A pickup whose button is left unclicked keeps the button shown and leaves power at 2000.
		Assert.Equal (2000, truck.carSetting.carPower);
	}

	[Fact]
	public void FirstAcrossWinsAndOnlyTheHighestLevelUnlocksTheNext () {
		StartLevel (1);
		// The end dialog is expected about 3 seconds after the finish, hence the 3.1-second waits.
		Play ("trigger Finish", "wait 3.1");
		Assert.True (Shown ("Nextbutton"));
		Assert.Equal ("1000", Text ("MoneyScore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Play ("click RestartGameDailog", "click okButton", "trigger Finish", "wait 3.1");
		Assert.Equal (2000, PlayerPrefs.GetInt ("Score"));
		// Winning level 1 again adds another 1000 to Score but leaves levels at 2, since only the
		// highest unlocked level unlocks the next.
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
	}

	[Fact]
	public void TheLastLevelTakesTwoLapsAndShowsItsFuelAgain () {
		StartLevel (10);
		Play ("trigger fuel", "trigger Finish", "wait 3.1");
		// After the first lap of level 10 the fuel shows again and no end dialog opens; with no
		// eleventh level, the second lap's dialog offers no Next.
		Assert.True (Shown ("fuel1"));
		Assert.False (Shown ("Gamedialoge"));
		Play ("trigger Finish", "wait 3.1");
		Assert.True (Shown ("Gamedialoge"));
		Assert.False (Shown ("Nextbutton"));
	}

	[Fact]
	public void TheEndDialogOpensTheNextLevelOrTheMenuWithItsInterstitial () {
		StartLevel (1);
		Play ("trigger Finish", "wait 3.1", "click Nextbutton", "click okButton");
		// Next from level 1 opens level 2, scene 4.
		Assert.Equal (4, Application.loadedLevel);
		Play ("click Pausebutton", "click ResumeButton", "trigger Finish", "wait 3.1");
		Log ();
		Play ("click Mainmenudialog");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Contains ("showAd(interstitialOnStart)", Log ());
	}

	[Fact]
	public void SteeringArrowsTurnTheTruck () {
		StartLevel (1);
		Play ("wait 0.1", "touch 70 100 began");
		// Steering ramps in while the left arrow is held, from −0.1 after one step to −1 after
		// half a second, where it stops; releasing resets it to 0 at once.
		Assert.Equal (-0.1, RotateArrow.SteeringEular, 3);
		Play ("wait 0.5");
		Assert.Equal (-1, RotateArrow.SteeringEular, 3);
		Assert.True (Find ("truck1").transform.forward.x < 0);
		Play ("touch 70 100 ended");
		Assert.Equal (0, RotateArrow.SteeringEular);
		Play ("touch 200 100 began", "wait 0.5");
		Assert.Equal (1, RotateArrow.SteeringEular, 3);
	}

	[Fact]
	public void TheHandbrakeHoldsTheTruckOnceTheIntroIsOver () {
		StartLevel (1);
		// The first touch falls in the intro and is ignored; the second, after the intro, engages
		// the brake, and its release lets the truck move on along z.
		Play ("touch 720 190 began", "wait 3", "touch 720 190 began");
		Transform truck = Find ("truck1").transform;
		float z = truck.position.z;
		Play ("wait 1");
		Assert.Equal (z, truck.position.z);
		Play ("touch 720 190 ended", "wait 1");
		Assert.True (truck.position.z > z);
	}

	[Fact]
	public void SirenAndInsideCameraSwitchOnlyInLivePlay () {
		StartLevel (1);
		AudioSource siren = Find ("truck1").GetComponent<AudioSource> ();
		Light red = Find ("redLight").GetComponent<Light> (), blue = Find ("blueLight").GetComponent<Light> ();
		Play ("click Siren", "click CameraButton");
		Assert.False (siren.isPlaying || Shown ("InsideCamera"));
		Play ("wait 3", "click Siren", "click CameraButton");
		Assert.True (siren.isPlaying && siren.loop && Shown ("InsideCamera"));
		bool redSeen = false, blueSeen = false;
		// Over 15 steps of 0.04 seconds the two lights must always differ and each must be seen
		// lit, so they alternate.
		for (int i = 0; i < 15; i++) {
			Play ("wait 0.04");
			Assert.NotEqual (red.enabled, blue.enabled);
			redSeen |= red.enabled;
			blueSeen |= blue.enabled;
		}
		Assert.True (redSeen && blueSeen);
		Play ("click Siren", "click CameraButton");
		Assert.False (siren.isPlaying || red.enabled || blue.enabled || Shown ("InsideCamera"));
	}

	[Fact]
	public void TrafficDrivesItsLoopAndBrakesForWhatItsSensorsSee () {
		StartLevel (1);
		Transform car = Find ("trafficCar").transform;
		WheelCollider wheel = Find ("wheel4").GetComponent<WheelCollider> ();
		Play ("wait 3");
		// Cruising, the traffic car's wheel gets 0.6 × 500 = 300 of torque.
		Assert.Equal (0.6f * 500, wheel.motorTorque, 3);
		GameObject side = new GameObject ("grass");
		side.tag = "Grass";
		side.transform.position = car.position + car.right * 2.8f + car.forward * 10 + car.up * 0.5f;
		side.AddComponent<BoxCollider> ();
		Play ("wait 0.1");
		// A box tagged Grass ahead and to the side does not make the car brake; the same box
		// untagged cuts the motor and applies 1500 × 0.5 = 750 of brake.
		Assert.Equal (0, wheel.brakeTorque);
		side.tag = "Untagged";
		Play ("wait 0.1");
		Assert.Equal (0, wheel.motorTorque);
		Assert.Equal (1500 * 0.5f, wheel.brakeTorque);

		TrafficCarController traffic = car.GetComponent<TrafficCarController> ();
		traffic.waypoint = 2;
		car.position = traffic.target[2].position + new Vector3 (0, 0, 1);
		Play ("wait 0.1");
		// Reaching waypoint 2 sends the car back to waypoint 0, closing its loop.
		Assert.Equal (0, traffic.waypoint);
	}

	[Fact]
	public void AnOpponentOnTheFinishFirstMakesThePlayerFail () {
		StartLevel (1);
		Play ("wait 8");
		// After 8 seconds an opponent has reached the finish, so the player arriving later gets
		// the failure dialog and no Next.
		Assert.Equal (1, winingScript.counter);
		Play ("trigger Finish", "wait 2.1");
		Assert.Equal ("civilianKilled", Find ("Gamedialoge").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (Shown ("Nextbutton"));
	}

	[Fact]
	public void TheTimeBarReplacesTheLevelTimer () {
		StartLevel (1);
		// Only one TimerGame object may appear in the scene listing.
		Assert.Single (Play ("show").Split ('\n').Where (line => line.Trim () == "TimerGame"));
		Play ("wait 1.5");
		Assert.Equal ("59", Text ("TimerDisplay"));
	}

	[Fact]
	public void TheHudStretchesToTheScreensAspect () {
		Screen.width = 1280;
		Screen.height = 720;
		try {
			StartLevel (1);
			Transform hud = Find ("hudFrame").transform;
			// At 1280 × 720 the HUD scales by the aspect 1280 / 720, and getX and getY map the 800
			// × 480 layout: 400 × 1280 / 800 = 640, 240 × 720 / 480 = 360.
			Assert.Equal (2 * 0.6 * 1280 / 720, hud.localScale.x, 3);
			Assert.Equal (100 * 0.6 * 1280 / 720, hud.localPosition.x, 3);
			Assert.Equal (640, Utils.getX (400), 3);
			Assert.Equal (360, Utils.getY (240), 3);
		} finally {
			// Screen is static, so the reference size is put back for the tests that follow.
			Screen.width = 800;
			Screen.height = 480;
		}
	}
}
