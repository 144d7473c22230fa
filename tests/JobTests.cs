/*
 * Drives the game through console-style commands from a fresh start, one test per feature, and
 * checks the printed log lines, the active state and text of named scene objects, the JSON saves
 * and PlayerPrefs. Restart, inherited from GameTest, begins the application again on the same save
 * folder, so tests that quit and restart check what was persisted. PayingStore is put into
 * UnityPurchasing.store to turn refused purchases into paid ones. Several tests read or set the
 * game's static singletons and flags directly, such as MainManager.MAIN_MANAGER,
 * Pedestrian.MAIN_PEDESTRIAN and Time.timeScale.
 */
using System.IO;
using System.Linq;
using StandIn;
using UITween;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using ZENVOVIK;

/// <summary>
/// One test a job, run from the start through the scenes that the example builds.
/// </summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Makes every purchase succeed at a fixed 2.99 USD, the figures that InAppCash then looks for
	/// in the transaction line.
	/// </summary>
	sealed class PayingStore : IStore
	{
		public ProductMetadata Purchase(string productId)
		{
			return new ProductMetadata(2.99m, "USD");
		}
	}

	/// <summary>
	/// The id comes from SystemInfo.deviceUniqueIdentifier, which the stub hashes from the machine
	/// name, so the expected analytics text matches on any machine.
	/// </summary>
	static string DeviceId
	{
		get { return "device ID: " + SystemInfo.deviceUniqueIdentifier; }
	}

	[Fact]
	public void StartAndMainMenu()
	{
		// The constructor has already started the game once, so the start-up event and the player
		// save exist before any command runs.
		Assert.Contains("[analytics] Game Started {" + DeviceId + "}", Output);
		Assert.True(DataSerialization.IsFileExists("player.json"));
		Assert.True(Active("PopUpName"));
		Assert.Equal("LEVEL 1", TextOf("Level"));
		Assert.Equal(7f, Get<Slider>("MissionSlider").maxValue);
		// Names the player Tom and dismisses the first-run pop-ups; the restart below then checks
		// that the name was kept and that a returning player gets the welcome pop-up instead of
		// the name prompt.
		Run("set PlayerInput Tom", "call PlayerName OnPlayerNameOkClick", "call FirstWelcomeText OnOkButtonClick");
		Assert.False(Active("PlayerName"));
		Assert.False(Active("FirstWelcomeText"));
		Assert.Contains("[scene] _GBA loaded", EnterGame());

		Restart();
		Assert.Equal("Hello Tom", TextOf("WelcomeHeader"));
		Assert.True(Active("PopUpWelcome"));
		Assert.False(Active("PopUpName"));
	}

	[Fact]
	public void Hud()
	{
		EnterGame();
		Assert.Equal("$ 0", TextOf("TotalCashText"));
		Assert.Equal("100%", TextOf("LifeText"));
		Assert.True(Active("HumanButtons") && Active("Joystick") && Active("Crosshair") && Active("ShootButton") && Active("ChangeWeapon"));
		Assert.False(Active("CarButtons") || Active("LightSirenButton"));
		// Making the blast car the main character stands for being in a car; the assertions expect
		// the HUD to swap human controls for car controls only after the empty command that
		// follows.
		MainManager.MAIN_MANAGER.mainCharacter = Get<BlastObj>("BlastCar");
		Run("");
		Assert.True(Active("CarButtons"));
		Assert.False(Active("HumanButtons") || Active("Joystick"));

		// Pausing sets Time.timeScale to 0; the PauseScreen test checks that resuming puts it back
		// to 1.
		Run("press Pause", "");
		Assert.True(Active("PauseScreen"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("[analytics] Screenshot shared {" + DeviceId + "}", Run("call HUD OnScreenShotClick"));
		Run("call HUD OnUpwardVelocityChange 3", "call HUD OnForwardSpeedChange 4", "call HUD OnBackwardVelocityChange 5");
		InputManager hud = Get<InputManager>("HUD");
		Assert.Equal((3f, 4f, 5f), (hud.upwardVelocity, hud.forwardVelocity, hud.backwardVelocity));
		// Both flags are set by hand so the remove button can be seen clearing them together.
		SceneConnector.SPECIAL_PAUSE = InputManager.MISSION_TEXT_FORCED = true;
		Run("press RemoveMissionTextButton");
		Assert.False(SceneConnector.SPECIAL_PAUSE || InputManager.MISSION_TEXT_FORCED);
		// Reloading from the HUD leads back to the main menu, not to the game scene.
		Assert.Contains("[scene] MainMenu loaded", Run("press ReloadScene", ""));
	}

	[Fact]
	public void PauseScreen()
	{
		EnterGame();
		// The slider value goes into the Sensitivity preference and onto the main pedestrian;
		// after the Restart below the pedestrian still reads 0.7, so it is loaded back from the
		// saved preferences.
		Run("press Pause", "", "set SensitivitySlider 0.7", "call PauseScreen OnSensitivityChange");
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sensitivity"));
		Assert.Equal(0.7f, Pedestrian.MAIN_PEDESTRIAN.sensitivity);
		Assert.Contains("[url] market://details?id=com.example.game", Run("call PauseScreen OnRateUsClick"));
		Run("call PauseScreen OnResumeClick", "");
		Assert.False(Active("PauseScreen"));
		Assert.Equal(1f, Time.timeScale);
		// The slider is set to 0.2 without calling OnSensitivityChange, yet pausing again shows
		// 0.7, so opening the pause screen refills the slider from the stored value.
		Run("set SensitivitySlider 0.2", "press Pause", "");
		Assert.Equal(0.7f, Get<Slider>("SensitivitySlider").value);
		Assert.Contains("[scene] MainMenu loaded", Run("call PauseScreen OnMainMenuClick"));

		Restart();
		EnterGame();
		Assert.Equal(0.7f, Pedestrian.MAIN_PEDESTRIAN.sensitivity);
	}

	[Fact]
	public void InteractionButton()
	{
		EnterGame();
		// Half a second after the button is shown, ButtonRotate's z angle must lie between 40 and
		// 50 degrees.
		Run("call HUD ToggleInteractionButton DanceBar true", "wait 0.5");
		Assert.True(Active("ButtonRotate"));
		Assert.InRange(Find("ButtonRotate").transform.eulerAngles.z, 40f, 50f);
		Run("call InteractionButton OnButtonClick");
		Assert.True(Active("DanceBarButton"));
		Assert.False(Active("GunStoreButton") || Active("ButtonRotate"));
		Run("call HUD ToggleInteractionButton DanceBar false");
		// activeSelf reads each button's own flag, which activeInHierarchy would hide whenever a
		// parent is inactive.
		Assert.False(Active("InteractionButton") || Find("DanceBarButton").activeSelf);
		Assert.True(Find("ButtonRotate").activeSelf);
		Run("call HUD ToggleSubInteractionButton ShowMiddleFinger true", "call HUD ToggleSubInteractionButton Dance true");
		Assert.True(Active("MiddleFingerButton") && Active("DanceButton"));
		Run("call HUD ToggleSubInteractionButton Dance false");
		Assert.False(Active("DanceButton"));
	}

	[Fact]
	public void GunStore()
	{
		EnterGame();
		// Getting 2000 and then buying the $ 1500 shotgun leaves the 500 asserted below;
		// ShowAchievement is called first because, as LeaderboardsAndAchievements shows, the first
		// GPGSManager call signs in, and the unlock achievement is only printed after that.
		Run("call UIManager RecieveCash 2000", "call GPGSManager ShowAchievement");
		Assert.Contains("[sound] SoundManager: PopUp", Run("call UIManager ToggleScreen GunStore true"));
		Assert.Equal(("Shotgun", "$ 1500", 0.8f, 0.3f), (TextOf("Weapon2Name"), TextOf("Weapon2Price"), Get<Slider>("Weapon2Damage").value, Get<Slider>("Weapon2Accuracy").value));
		Assert.Equal(("Equipped", "Buy"), (TextOf("Weapon1Buy"), TextOf("Weapon2Buy")));

		string bought = Run("wait 1", "call GunStore OnBuyClick Weapon2", "wait 0.5");
		Assert.Equal(500, Cash);
		// listOfUnlockedWeapons is indexed from zero, so buying Weapon2 sets slot 1.
		Assert.Equal(1, Saved().listOfUnlockedWeapons[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("WeaponUnlocked"));
		Assert.Contains("[social] achievement YOUR_ACHIEVEMENT_FIRST_WEAPON_UNLOCKED_ID at 100", bought);
		Assert.Contains("[sound] SoundManager: PopUp", bought);
		Assert.True(Active("GunPurchase"));
		Assert.NotEqual(0f, Find("GunGodsRay").transform.eulerAngles.z);
		Assert.Equal("Equipped", TextOf("Weapon2Buy"));
	}

	[Fact]
	public void GunShopOwner()
	{
		EnterGame();
		Pedestrian owner = Get<Pedestrian>("GunOwner");
		// The owner's line plays once on entering, and not again after 9 seconds, nor while he is
		// dead, even when moved to the origin and left there for 25 seconds.
		Assert.Equal(1, Count(Output, "[sound] GunOwner: OwnerLine"));
		Run("wait 9");
		Assert.Equal(1, Count(Output, "[sound] GunOwner: OwnerLine"));
		owner.life = 0f;
		Run("move GunOwner 0 0 0", "wait 25");
		Assert.Equal(1, Count(Output, "[sound] GunOwner: OwnerLine"));

		// Switching the building off revives the owner at 100 life and puts him back at (100, 0,
		// 52); switching it on again and waiting 14 seconds plays the line a second time.
		Run("call GunStoreBuilding ToggleBuilding false");
		Assert.Equal(100f, owner.life);
		Near(new Vector3(100f, 0f, 52f), owner.transform.position);
		Run("call GunStoreBuilding ToggleBuilding true", "wait 14");
		Assert.Equal(2, Count(Output, "[sound] GunOwner: OwnerLine"));
	}

	[Fact]
	public void DanceBar()
	{
		EnterGame();
		Run("call UIManager RecieveCash 1500", "call GPGSManager ShowAchievement", "call UIManager ToggleScreen DanceBarEntry true");
		string entered = Run("call DanceBarEntry OnOKClick");
		// Entry costs 1000 here: 1500 becomes 500.
		Assert.Equal(500, Cash);
		Assert.Contains("[sound] SoundManager: GetMoney", entered);
		Assert.Contains("[analytics] Dacen Bar Entered {" + DeviceId + "}", entered);
		Assert.Contains("[social] achievement YOUR_ACHIEVEMENT_FIRST_DANCE_BAR_ID at 100", entered);
		Assert.False(Active("DanceBarEntry"));
		Assert.True(Active("DanceBarModel"));
		Near(new Vector3(-250f, 0f, 5f), Pedestrian.MAIN_PEDESTRIAN.transform.position);

		// A second entry with only 500 opens the InApp screen instead and takes nothing.
		Run("call UIManager ToggleScreen DanceBarEntry true", "call DanceBarEntry OnOKClick");
		Assert.True(Active("InApp"));
		Assert.Equal(500, Cash);

		// The rewarded-video route counts a second entry, so EnteredDanceBar reads 2.
		Assert.Contains("[ad] rewarded video shown", Run("call HUD GoToDanceBar"));
		Assert.False(Active("GoToDanceBarButton"));
		Assert.Equal(2, PlayerPrefs.GetInt("EnteredDanceBar"));

		// The dancer, moved to the origin, is put back near the bar at (-248, 0, 8) when the
		// building is switched off.
		Run("move Dancer1 0 0 0", "call DanceBarBuilding ToggleBuilding false");
		Near(new Vector3(-248f, 0f, 8f), Find("Dancer1").transform.position);

		// Quitting and restarting shows that the 500 left after entry was saved.
		Run("quit");
		Restart();
		EnterGame();
		Assert.Equal(500, Cash);
	}

	[Fact]
	public void InAppCash()
	{
		EnterGame();
		// Without a paying store, each of the three packs prints ': unpaid'; the 10000 pack's
		// failure is reported as PaymentDeclined, and cash stays 0.
		Assert.Contains("[billing] store ready: com.example.game.cash1000, com.example.game.cash4999, com.example.game.cash10000", Run("call UIManager ToggleScreen InApp true"));
		string refused = Run("call InApp On1000CashClick", "call InApp On4999CashClick", "call InApp On10000CashClick");
		Assert.Equal(3, Count(refused, ": unpaid"));
		Assert.Contains("OnPurchaseFailed: com.example.game.cash10000, PaymentDeclined", refused);
		Assert.Equal(0, Cash);
		Assert.False(Active("PurchaseSuccess"));

		// With PayingStore in place, the 4999 pack pays out: cash and the save go from 0 to 4999,
		// and the success screen shows old 0, new 4999 and total 4999.
		UnityPurchasing.store = new PayingStore();
		string paid = Run("wait 1", "call InApp On4999CashClick");
		Assert.Equal(4999, Cash);
		Assert.Equal(4999, Saved().actualTotalCash);
		Assert.Equal(("$ 0", "$ 4999", "$ 4999"), (TextOf("OldCashText"), TextOf("NewCashText"), TextOf("TotalCash")));
		Assert.True(Active("PurchaseSuccess"));
		Assert.Contains("[analytics] transaction com.example.game.cash4999 2.99 USD", paid);

		// The video reward adds 1000 (4999 to 5999) and stores 1 under the ads preference.
		Run("call InApp OnWatchVideoClick");
		Assert.Equal(5999, Cash);
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
	}

	[Fact]
	public void WastedAndMedPack()
	{
		EnterGame();
		Run("call HUD Wasted");
		Assert.True(Active("GrayScale") && Active("Wasted"));
		Run("call UIManager ToggleScreen BuyMedPack true");
		// The med pack screen writes a tab between $ and the amount, unlike the HUD's "$ 0".
		Assert.Equal("$\t0", TextOf("MedPackCash"));
		Assert.True(Active("NotEnoughMoney"));

		Run("call UIManager RecieveCash 1500", "call MedPack CheckCash");
		Assert.False(Active("NotEnoughMoney"));
		// A med pack costs 1000 here (1500 to 500); it restores life to 100, puts the player back
		// at the origin from (5, 0, 5), and shows the HUD and a fade.
		Pedestrian.MAIN_PEDESTRIAN.life = 0f;
		Run("move Player 5 0 5", "call MedPack OnMedPackClick");
		Assert.Equal(500, Cash);
		Assert.Equal("$\t500", TextOf("MedPackCash"));
		Assert.Equal(100f, Pedestrian.MAIN_PEDESTRIAN.life);
		Near(Vector3.zero, Pedestrian.MAIN_PEDESTRIAN.transform.position);
		Assert.True(Active("HUD") && Active("FadeBG"));

		// The video route revives the player without taking cash and closes the med pack screen.
		Pedestrian.MAIN_PEDESTRIAN.life = 0f;
		Assert.Contains("[ad] rewarded video shown", Run("call MedPack OnWatchVidoClick"));
		Assert.Equal(100f, Pedestrian.MAIN_PEDESTRIAN.life);
		Assert.False(Active("MedPack"));
	}

	[Fact]
	public void CashReward()
	{
		EnterGame();
		// ShowLeaderboard is called first to sign in, so the score line is printed; CashRecieved
		// is moved 500 up by hand, and receiving cash must put it at -300 and then slide it to 0
		// within a second.
		Run("call GPGSManager ShowLeaderboard", "move CashRecieved 0 500 0");
		UIManager.Instance.RecieveCash(500);
		Near(new Vector3(0f, -300f, 0f), Find("CashRecieved").transform.localPosition);
		Assert.Equal("$\t500", TextOf("CashRecievedAmount"));
		Assert.Equal(500, Saved().actualTotalCash);
		Assert.Contains("[social] score 500 on YOUR_LEADERBOARD_MONEY_ID", Output);
		Run("wait 1");
		Near(Vector3.zero, Find("CashRecieved").transform.localPosition);

		// Confirming hides the panel and leaves its tween in the CLOSE state.
		Assert.Contains("[sound] SoundManager: GetMoney", Run("call UIManager CashSuccesfullyRecieved"));
		Assert.False(Active("CashRecieved"));
		Assert.Equal(AnimationParts.State.CLOSE, Get<EasyTween>("CashRecieved").animationParts.ObjectState);
	}

	[Fact]
	public void Missions()
	{
		EnterGame();
		// The quoted title is passed as one argument even though it contains spaces.
		Run("call Mission MissionStart \"Steal the red car\"");
		Assert.Equal(("Mission", "Steal the red car", "Start Mission"), (TextOf("MissionHeader"), TextOf("MissionSummary"), TextOf("MissionButtonText")));
		Assert.Contains("[analytics] Mission Started {" + DeviceId + ", Mission No.: 10}", Run("call Mission OnOkButtonClick"));
		Assert.False(Active("MissionPanel"));

		Run("call GPGSManager ShowAchievement", "call Mission MissionCompleted Done");
		Assert.Equal(("Summary", "Done", "Ok"), (TextOf("MissionHeader"), TextOf("MissionSummary"), TextOf("MissionButtonText")));
		string over = Run("call Mission OnOkButtonClick");
		Assert.Contains("[analytics] Mission Over {" + DeviceId + ", Mission No.: 10}", over);
		Assert.Contains("[social] achievement YOUR_ACHIEVEMENT_MISSION_1_ID at 100", over);
		// Once the summary is acknowledged, no mission is active.
		Assert.Null(MissionManager.MISSION_MANAGER.actualEnabledMission);

		Run("call HUD ShowMissionInformationText \"Go to the bar\" 3");
		Assert.Equal("Go to the bar", TextOf("MissionInfoText"));
		// With false the info box ends at (0, 200, 0) after a second; with true it ends at (-400,
		// 200, 0).
		Run("call Mission PlayMissionInfoAnimation false", "wait 1");
		Near(new Vector3(0f, 200f, 0f), Find("MissionInfoBG").transform.localPosition);
		Run("call Mission PlayMissionInfoAnimation true", "wait 1");
		Near(new Vector3(-400f, 200f, 0f), Find("MissionInfoBG").transform.localPosition);
	}

	[Fact]
	public void LevelObjectives()
	{
		EnterGame();
		// Five updates: one car, one copter, two people and one blast, so the HUD slider reads 5
		// and two counters are full; killPeopleByCar is still 0 / 1, so the level is not done, and
		// the last update, blastCars, names the completed objective.
		foreach (string objective in new[] { "stealCars", "stealCopter", "killPeople", "killPeople", "blastCars" })
		{
			Run("call PlayerManager UpdateObjective " + objective);
		}
		Assert.Equal(("1 / 1", "2 / 2", "0 / 1", "LEVEL 1"), (TextOf("StealCarsText"), TextOf("KillPeopleText"), TextOf("KillPeopleByCarText"), TextOf("LevelText")));
		Assert.Equal(5f, Get<Slider>("HUDMissionSlider").value);
		Assert.Equal("Blast cars objective completed", TextOf("ObjectiveComplete"));
		Assert.Contains("[ad] rewarded video shown", Run("call HUD OnObjectiveCompleteOkClick"));
		Assert.False(Active("ObjectivePopUp"));

		// The last objective finishes level 1: by 1.5 seconds the save already shows level 2 with
		// level 1 finished, but the clear screen only appears after a further 0.6 seconds.
		Run("call PlayerManager UpdateObjective killPeopleByCar", "wait 1.5");
		PlayerData data = DataSerialization.Load<PlayerData>("player.json");
		Assert.Equal(2, data.currentLevel);
		Assert.True(data.levelData[0].isLevelFinished);
		Assert.False(Active("LevelClearScreen"));
		Run("wait 0.6");
		Assert.Equal("LEVEL 1 CLEAR", TextOf("LevelClearHeader"));
		Assert.Contains("[scene] _GBA loaded", Run("call HUD OnLevelClearOkClick"));
		// Loading the game scene again starts the new level's counters at zero.
		Assert.Equal(0, PlayerManager.Instance.playerData.killPeople);

		// stealCars is changed only in memory before quitting, and the restart reads it back, so
		// quitting writes the player data out.
		PlayerManager.Instance.playerData.stealCars = 1;
		Run("quit");
		Restart();
		Assert.Equal((2, 1), (PlayerManager.Instance.playerData.currentLevel, PlayerManager.Instance.playerData.stealCars));
	}

	[Fact]
	public void LeaderboardsAndAchievements()
	{
		// The first call only signs in and logs the login; the leaderboard itself appears only on
		// a later call.
		string first = Run("call GPGSManager ShowLeaderboard");
		Assert.Contains("[social] signed in", first);
		Assert.Contains("Login True", first);
		Assert.DoesNotContain("[social] leaderboard", first);
		// The 1234.9 score is shown as 1234, the completion of 70 shows up as mission 7's
		// achievement, and the kill achievement is given once the Kill preference is 1.
		Run("call GPGSManager AddToLeaderBorad 1234.9", "call GPGSManager MissionComplete 70", "call GPGSManager MissionComplete 15");
		PlayerPrefs.SetInt("Kill", 1);
		Run("call GPGSManager KillAchievement");
		string shown = Run("call GPGSManager ShowLeaderboard", "call GPGSManager ShowAchievement");
		Assert.Contains("[social] leaderboard: YOUR_LEADERBOARD_MONEY_ID 1234", shown);
		Assert.Contains("[social] achievements: YOUR_ACHIEVEMENT_MISSION_7_ID 100, YOUR_ACHIEVEMENT_FIRST_KILL_ID 100", shown);

		// Entering the game scene keeps the same GPGSManager, and exactly one object carries it.
		GPGSManager instance = GPGSManager.Instance;
		EnterGame();
		Assert.Same(instance, GPGSManager.Instance);
		Assert.Single(Engine.Objects, gameObject => gameObject.GetComponent<GPGSManager>() != null);
	}

	[Fact]
	public void Analytics()
	{
		// Each call prints one line with the device id and, where there is one, the mission
		// number; the purchase arguments come out as id, price and currency.
		string sent = Run("call AnalyticsManager OnShareScreenShot", "call AnalyticsManager OnMissionStarted 3", "call AnalyticsManager OnMissionOver 3",
			"call AnalyticsManager OnDanceBarEntry", "call AnalyticsManager OnProductPurchase com.example.game.cash1000 0.99 USD");
		Assert.Contains("[analytics] Game Started {" + DeviceId + "}", Output);
		Assert.Contains("[analytics] Screenshot shared {" + DeviceId + "}", sent);
		Assert.Contains("[analytics] Mission Started {" + DeviceId + ", Mission No.: 3}", sent);
		Assert.Contains("[analytics] Mission Over {" + DeviceId + ", Mission No.: 3}", sent);
		Assert.Contains("[analytics] Dacen Bar Entered {" + DeviceId + "}", sent);
		Assert.Contains("[analytics] transaction com.example.game.cash1000 0.99 USD", sent);
	}

	[Fact]
	public void MiniMap()
	{
		EnterGame();
		// With the race camera turned 45 degrees about y, the map camera ends 100 above the player
		// at (10, 0, 20), looking straight down with the same yaw, (90, 45, 0); icons sit at
		// height 50 over their targets, and the garage icon takes the map camera's rotation.
		Find("RaceCamera").transform.rotation = Quaternion.Euler(10f, 45f, 0f);
		Run("move Player 10 0 20", "move MissionTarget 40 0 40", "");
		Transform mapCamera = Find("MapCamera").transform;
		Near(new Vector3(10f, 100f, 20f), mapCamera.position);
		Near(new Vector3(90f, 45f, 0f), mapCamera.eulerAngles);
		Near(new Vector3(100f, 50f, 50f), Find("GunStoreIcon").transform.position);
		Near(new Vector3(40f, 50f, 40f), Find("MissionIcon").transform.position);
		Assert.Equal(mapCamera.rotation, Find("GarageIcon").transform.rotation);
	}

	[Fact]
	public void BloodOverlay()
	{
		EnterGame();
		// With life 80, the overlay is at alpha 0.5 after 0.3 seconds, and it is hidden at alpha 0
		// by 0.8 seconds.
		Pedestrian.MAIN_PEDESTRIAN.life = 80f;
		Run("call Blood ShowBlood", "wait 0.3");
		Assert.Equal(0.5f, Get<CanvasGroup>("Blood").alpha);
		Run("wait 0.5");
		Assert.False(Active("Blood"));
		Assert.Equal(0f, Get<CanvasGroup>("Blood").alpha);
	}

	[Fact]
	public void Fades()
	{
		EnterGame();
		// FadeBG is partway, at alpha 0.5 to 0.7, after 0.2 seconds and switched off by 0.6;
		// Wasted instead stays shown at alpha 1.
		Run("call UIManager ToggleScreen FadeBG true", "wait 0.2");
		Assert.InRange(Get<CanvasGroup>("FadeBG").alpha, 0.5f, 0.7f);
		Run("wait 0.4");
		Assert.False(Active("FadeBG"));
		Run("call UIManager ToggleScreen Wasted true", "wait 1.5");
		Assert.Equal(1f, Get<CanvasGroup>("Wasted").alpha);
		Assert.True(Active("Wasted"));
	}

	[Fact]
	public void JoystickArea()
	{
		EnterGame();
		// A touch at (300, 200) moves the base there; the drag goes 150 to the right, but the
		// handle stops at (400, 200), 100 from the base.
		Run("touch down Joystick 300 200", "touch drag Joystick 450 200", "wait 0.3");
		Near(new Vector3(300f, 200f, 0f), Find("JoystickBG").transform.position);
		Near(new Vector3(400f, 200f, 0f), Find("JoystickHandle").transform.position);
		Assert.Equal(1f, Get<CanvasGroup>("JoystickBG").alpha);
		// On release the handle goes back to the base within 0.1 seconds and the base fades; by
		// 0.4 seconds the base is at alpha 0 and back at its rest spot (150, 150).
		Run("touch up Joystick 450 200", "wait 0.1");
		Near(new Vector3(300f, 200f, 0f), Find("JoystickHandle").transform.position);
		Assert.InRange(Get<CanvasGroup>("JoystickBG").alpha, 0.1f, 0.9f);
		Run("wait 0.3");
		Assert.Equal(0f, Get<CanvasGroup>("JoystickBG").alpha);
		Near(new Vector3(150f, 150f, 0f), Find("JoystickBG").transform.position);
	}

	[Fact]
	public void Sounds()
	{
		EnterGame();
		// Right after Abuse, TriggerEnter prints nothing; NearBy plays after a second but not
		// again a second later, and footsteps pick Footstep2 or Footstep3 after a move and do not
		// repeat a second later.
		string abuse = Run("call Player PlayAudio Abuse", "call Player PlayAudio TriggerEnter");
		Assert.Contains("[sound] Voice: Abuse", abuse);
		Assert.DoesNotContain("TriggerEnter", abuse);
		Assert.Contains("[sound] Voice: NearBy", Run("wait 1", "call Player UpdateAudio PlayerNearBy"));
		Assert.DoesNotContain("[sound]", Run("wait 1", "call Player UpdateAudio PlayerNearBy"));
		Assert.Matches(@"\[sound\] Feet: Footstep[23]", Run("move Player 1 0 0", "call Player UpdateFootSounds 3 true"));
		Assert.DoesNotContain("[sound]", Run("wait 1", "call Player UpdateFootSounds 3 true"));
	}

	[Fact]
	public void AnimationEvents()
	{
		EnterGame();
		// PlantTimerBomb turns the chest to 30 degrees about y, and PerformAction 0 spawns the
		// grenade projectile where the Grenade object is.
		Run("call Animator UpdateInteraction PlantTimerBomb");
		Near(new Vector3(0f, 30f, 0f), Find("Chest").transform.eulerAngles);
		Run("call Animator PerformAction 0");
		Near(Find("Grenade").transform.position, Find("GrenadeProjectile(Clone)").transform.position);
		Run("call Animator EnableObject 1");
		Assert.True(Active("TimerBomb"));
		Vector3 planted = Find("TimerBomb").transform.position;
		// The planted bomb stays put while the player moves away; it has not exploded after 1
		// second but has by 3.1, where it lay, and the bomb is then hidden.
		Run("call Animator PerformAction 1", "move Player 10 0 0", "wait 1");
		Near(planted, Find("TimerBomb").transform.position);
		Assert.Null(Find("Explosion(Clone)"));
		Run("wait 2.1");
		Near(planted, Find("Explosion(Clone)").transform.position);
		Assert.False(Active("TimerBomb"));
	}

	[Fact]
	public void BlastObject()
	{
		EnterGame();
		// After two damage calls the car is hidden and exactly one DamagedCar copy is at (20, 0,
		// 10).
		Run("call BlastCar DisableOnDamage", "call BlastCar DisableOnDamage");
		Assert.False(Active("BlastCar"));
		Assert.Single(Engine.Objects, gameObject => gameObject.name == "DamagedCar(Clone)");
		Near(new Vector3(20f, 0f, 10f), Find("DamagedCar(Clone)").transform.position);
	}

	[Fact]
	public void Buildings()
	{
		EnterGame();
		Run("call GunStoreBuilding ToggleBuilding false", "call GunStoreBuilding TogglePurchaseTrigger false", "call DanceBarBuilding TogglePurchaseTrigger false");
		Assert.False(Active("GunStoreModel") || Active("GunStorePurchaseTrigger"));
		Assert.True(Active("DanceBarPurchaseTrigger"));
		Building gunStore = Get<Building>("GunStoreBuilding");
		// The enter and exit points lie 5 either side of z 50 at x 100.
		Near(new Vector3(100f, 0f, 55f), gunStore.EnterPosition);
		Near(new Vector3(100f, 0f, 45f), gunStore.ExitPosition);
	}
}
