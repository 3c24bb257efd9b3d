/*
 * Drives the main menu, truck selection and level selection through the game's commands, as a
 * player would. It checks which scene loads, with the menu at 0, truck selection at 1, level
 * selection at 2 and level n at n + 2. It also checks PlayerPrefs and the Android plug-in and
 * browser calls that appear in Unity's log.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, the truck selection and the level selection.
/// </summary>
public class MenuTests : GameTest {

	[Fact]
	public void PlayOpensTheTruckSelectionAfterTheStartInterstitial () {
		Play ("click PlayButton");
		Assert.Equal (1, Application.loadedLevel);
		// The start interstitial is expected before the truck selection opens.
		Assert.Contains ("MoPubAds.showAd(interstitialOnStart)", Log ());
	}

	[Fact]
	public void TheSecondReturnFromALevelAsksForARatingUntilAnswered () {
		PlayerPrefs.SetInt ("rateus", 1);
		StartLevel (1);
		// Once back from a level with rateus at 1, the rating dialog covers the menu: Play and
		// FeedBack do nothing until No closes it.
		Play ("click Pausebutton", "click MainMenu", "click PlayButton", "click FeedBack");
		Assert.Equal (0, Application.loadedLevel);
		Assert.DoesNotContain ("sendEmail", Log ());
		Play ("click No", "click PlayButton");
		Assert.Equal (1, Application.loadedLevel);

		PlayerPrefs.SetInt ("rateus", 2);
		Play ("click backButton", "click yes");
		// Answering yes sets rateus to 3, and from then on no rating dialog holds up Play.
		Assert.Equal (3, PlayerPrefs.GetInt ("rateus"));
		StartLevel (1);
		Play ("click Pausebutton", "click MainMenu", "click PlayButton");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void FeedbackMailsAndMoreAppsOpensThePage () {
		Play ("click FeedBack", "click MoreApps");
		string log = Log ();
		Assert.Contains ("sendEmail(" + AGameUtils.EMAIL_SUBJECT + ", " + AGameUtils.PACKAGE_NAME + ", " + AGameUtils.EMAIL_VERSION + ", " + AGameUtils.EMAIL_ID + ")", log);
		Assert.Contains ("Application.OpenURL(" + AGameUtils.MORE_APPS_URL + ")", log);
	}

	[Fact]
	public void TheBackKeyAsksForTheExitAdAndDialog () {
		// The back key asks for the exit interstitial and the Java exit dialog.
		Play ("key Escape");
		string log = Log ();
		Assert.Contains ("MoPubAds.showAd(interstitialOnExit)", log);
		Assert.Contains ("MainActivity.ShowExitDialog()", log);
	}

	[Fact]
	public void ArrowsShowOneTruckAtATimeAndStopAtTheEnds () {
		Play ("click PlayButton", "click left");
		Assert.True (Shown ("truck1"));
		Assert.False (Shown ("Locked") || Shown ("buyButton"));
		Play ("click right");
		Assert.False (Shown ("truck1"));
		Assert.True (Shown ("truck2") && Shown ("Locked") && Shown ("buyButton"));
		// Moving right past the last truck stays on truck3.
		Play ("click right", "click right");
		Assert.True (Shown ("truck3"));
		Play ("click left");
		Assert.True (Shown ("truck2"));
		Assert.False (Shown ("truck3"));
	}

	[Fact]
	public void MoneyThatCoversThePriceBuysTheTruckForGood () {
		PlayerPrefs.SetInt ("Score", 4000);
		// Truck3 costs more than 4000 and stays locked; truck2 costs exactly 4000, leaving 0, and
		// the purchase is still there on a later visit.
		Play ("click PlayButton", "click right", "click right", "click buyButton");
		Assert.True (Shown ("Locked"));
		Play ("click left", "click buyButton");
		Assert.False (Shown ("Locked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (" 0$", Text ("money"));
		Play ("click backButton", "click PlayButton", "click right");
		Assert.False (Shown ("Locked"));
	}

	[Fact]
	public void SelectTakesAnOwnedTruckAndAsksCashForALockedOne () {
		Play ("click PlayButton", "click backButton");
		Assert.Equal (0, Application.loadedLevel);
		Play ("click PlayButton", "click right", "click Select");
		// A locked truck cannot be selected and brings up the cash dialog instead.
		Assert.True (Shown ("cashDialogue"));
		Play ("click okButton");
		Assert.False (Shown ("cashDialogue"));
		Play ("click left", "click Select");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("truck1", PlayerPrefs.GetString ("TruckName"));
	}

	[Fact]
	public void OnlyUnlockedLevelsOpenAndBackWaitsHalfASecond () {
		PlayerPrefs.SetInt ("levels", 2);
		// With levels at 2, level 3 is locked and stays on scene 2.
		Play ("click PlayButton", "click Select", "click level3");
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (Shown ("lock2"));
		Assert.True (Shown ("lock3") && Shown ("lock10"));
		Play ("click Backbutton", "wait 0.4");
		// Back waits half a second, so the scene is still 2 at 0.4 seconds and becomes 1 by 0.6.
		Assert.Equal (2, Application.loadedLevel);
		Play ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
		Play ("click Select", "click level2");
		// Level 2 loads scene 4 and stores 2 under "level".
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
	}
}
