/*
 * Tests drive the game through text commands passed to Run, which returns text that the tests
 * search for tagged entries such as sounds, scenes and exceptions. They then check state through
 * PlayerManager, PlayerPrefs, scene objects and UI text. Most tests call EnterGame before sending
 * commands.
 */
using UnityEngine;
using Xunit;
using ZENVOVIK;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ObjectiveStopsAtItsTargetAndCompletesOnce()
	{
		EnterGame();
		// The second UpdateObjective comes after the popup is closed, so the count holding at 1
		// and the popup staying shut show that progress stops at the target and completion fires
		// once.
		Run("call PlayerManager UpdateObjective stealCars", "call HUD OnObjectiveCompleteOkClick", "call PlayerManager UpdateObjective stealCars");
		Assert.Equal(1, PlayerManager.Instance.playerData.stealCars);
		Assert.Equal("1 / 1", TextOf("StealCarsText"));
		Assert.False(Active("ObjectivePopUp"));
	}

	[Fact]
	public void LevelClearsOnlyWhenAllFiveTargetsAreMet()
	{
		EnterGame();
		// blastCars is left out of this list, so the level must not advance until it is sent
		// separately.
		foreach (string objective in new[] { "stealCars", "stealCopter", "killPeople", "killPeople", "killPeopleByCar", "shareScreenshot" })
		{
			Run("call PlayerManager UpdateObjective " + objective);
		}
		// The 2.5 second wait gives any delayed level clear time to appear before the checks.
		Run("wait 2.5");
		Assert.Equal(1, PlayerManager.Instance.playerData.currentLevel);
		Assert.False(Active("LevelClearScreen"));
		Run("call PlayerManager UpdateObjective blastCars", "wait 2.5");
		Assert.Equal(2, PlayerManager.Instance.playerData.currentLevel);
		Assert.True(Active("LevelClearScreen"));
	}

	[Fact]
	public void LastLevelClearGoesToMainMenu()
	{
		EnterGame();
		PlayerManager.Instance.playerData.currentLevel = 3;
		foreach (string objective in new[] { "stealCars", "stealCars", "stealCars", "stealCopter", "stealCopter", "killPeople", "killPeople", "killPeople", "killPeople", "blastCars", "blastCars", "killPeopleByCar", "killPeopleByCar" })
		{
			Run("call PlayerManager UpdateObjective " + objective);
		}
		// This final killPeople meets the last target of level 3; the 2.1 second wait lets the
		// clear screen appear.
		string run = Run("call PlayerManager UpdateObjective killPeople", "wait 2.1");
		Assert.Equal((4, "LEVEL 3 CLEAR"), (PlayerManager.Instance.playerData.currentLevel, TextOf("LevelClearHeader")));
		// Both logs are joined so the scene load and the absence of exceptions are checked across
		// the whole sequence.
		run += Run("call HUD OnLevelClearOkClick");
		Assert.Contains("[scene] MainMenu loaded", run);
		Assert.DoesNotContain("[exception]", run);
		Assert.Equal("LEVEL 4", TextOf("Level"));
	}

	[Fact]
	public void FarIconIsPinnedAt170TowardItsAnchor()
	{
		EnterGame();
		Run("move Player 10 0 20", "");
		Vector3 icon = Find("HospitalIcon").transform.position;
		// The direction is taken from (10, 50, 20) to (0, 50, 400), giving (-10, 0, 380) with a
		// length of about 380.13. Placing the icon 170 along it gives roughly (5.53, 50, 189.94).
		Vector3 toAnchor = new Vector3(0f, 50f, 400f) - new Vector3(10f, 50f, 20f);
		Near(new Vector3(10f, 0f, 20f) + toAnchor.normalized * 170f + new Vector3(0f, 50f, 0f), icon);
	}

	[Fact]
	public void BloodAlphaBelowHalfLifeFollowsTheLoss()
	{
		EnterGame();
		Pedestrian.MAIN_PEDESTRIAN.life = 30f;
		Run("call Blood ShowBlood", "wait 0.4");
		// A life of 30 must yield an alpha of 0.7 to three decimals after the 0.4 second wait.
		Assert.Equal(0.7f, Get<CanvasGroup>("Blood").alpha, 3);
	}

	[Fact]
	public void SoundIsDroppedWhileAnotherPlays()
	{
		EnterGame();
		string played = Run("call SoundManager PlayPopUpAudio", "call SoundManager PlayMetalAudio");
		Assert.Contains("[sound] SoundManager: PopUp", played);
		Assert.DoesNotContain("Metal", played);
		// After 0.5 seconds PopUp must have finished, so a new Metal request is played.
		Assert.Contains("[sound] SoundManager: Metal", Run("wait 0.5", "call SoundManager PlayMetalAudio"));
	}

	[Fact]
	public void RoadRampageReportsOnlyAtFive()
	{
		Run("call GPGSManager ShowAchievement");
		PlayerPrefs.SetInt("RoadRampage", 4);
		// The achievement is reported only when the stored count is exactly 5, not at 4 or 6.
		Assert.DoesNotContain("ROAD_RAMPAGE", Run("call GPGSManager RoadRampage"));
		PlayerPrefs.SetInt("RoadRampage", 5);
		Assert.Contains("[social] achievement YOUR_ACHIEVEMENT_ROAD_RAMPAGE_ID at 100", Run("call GPGSManager RoadRampage"));
		PlayerPrefs.SetInt("RoadRampage", 6);
		Assert.DoesNotContain("ROAD_RAMPAGE", Run("call GPGSManager RoadRampage"));
	}

	[Fact]
	public void WeaponIsNotBoughtWithoutEnoughCashNorTwice()
	{
		EnterGame();
		string refused = Run("call UIManager ToggleScreen GunStore true", "wait 1", "call GunStore OnBuyClick Weapon2");
		Assert.True(Active("NotEnoughCash"));
		Assert.Contains("[sound] SoundManager: NotEnoughCash", refused);
		Assert.Equal("Buy", TextOf("Weapon2Buy"));
		// Index 1 holds Weapon2's unlock flag, which must stay 0.
		Assert.Equal(0, ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons[1]);

		// Weapon1 is already owned, so cash stays at 5000 and no purchase popup opens.
		Run("call UIManager RecieveCash 5000", "call GunStore OnBuyClick Weapon1");
		Assert.Equal(5000, Cash);
		Assert.False(Active("GunPurchase"));
	}

	[Fact]
	public void EmptyPlayerNameIsRefused()
	{
		Run("call PlayerName OnPlayerNameOkClick");
		Assert.True(Active("PopUpName"));
		Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void MissionPanelStaysShutWhileThePlayerIsDead()
	{
		EnterGame();
		// A life of 0 means the player is dead, so neither mission call may open the panel.
		Pedestrian.MAIN_PEDESTRIAN.life = 0f;
		Run("call Mission MissionStart Go", "call Mission MissionCompleted Done");
		Assert.False(Active("MissionPanel"));
	}
}
