/*
 * Pushes the rules under the jobs to their edges: prices one coin short, ad results other than
 * finished, the Rads flag, ad networks made unready one by one, level flags, and colliders other
 * than the player.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: prices, rewards, ads, level flags and triggers.</summary>
public class RuleTests : Play
{
	[Fact]
	public void CarPricesAreKeptAndBrowsingWrapsForwardOnly()
	{
		// 799 is one coin under car 2's price of 800, so the first Buy must change nothing.
		PlayerPrefs.SetInt("Reward", 799);
		PlayerPrefs.SetInt("Purchase1", 0);
		PlayerPrefs.SetInt("Purchase2", 0);
		Load("CarSelection");
		var buyText = Find("BuyText").GetComponent<Text>();
		Do("CarSelection.Next", "CarSelection.Next");
		Assert.Equal("Need 800 Coins to Unlock", buyText.text);
		Do("CarSelection.Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("Purchase2"));
		Assert.Equal(799, PlayerPrefs.GetInt("Reward"));
		PlayerPrefs.SetInt("Reward", 800);
		Do("wait 0.02", "CarSelection.Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("Purchase2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Reward"));
		// Next then shows a car needing no purchase; Previous then Next must land on car 1, still
		// unbought at 500.
		Do("CarSelection.Next");
		Assert.True(On("selectButton"));
		Assert.Equal("", buyText.text);
		Do("CarSelection.Previous", "CarSelection.Next");
		Assert.Equal("Need 500 Coins to Unlock", buyText.text);
	}

	[Fact]
	public void RewardedVideoPaysOnlyWhenFinished()
	{
		PlayerPrefs.SetInt("Reward", 0);
		Load("MainMenu");
		// Skipped and Failed results pay nothing, and an unready network shows nothing: two shown
		// lines for three presses.
		Advertisement.result = ShowResult.Skipped;
		Do("MainMenu.RewardedVideo");
		Advertisement.result = ShowResult.Failed;
		Do("MainMenu.RewardedVideo");
		Advertisement.unready = true;
		Do("MainMenu.RewardedVideo");
		Assert.Equal(0, PlayerPrefs.GetInt("Reward"));
		Assert.Equal(2, Printed.Split('\n').Count(l => l.StartsWith("unity ads rewardedVideoZone shown")));
	}

	[Fact]
	public void RadsSuppressesEveryInterstitial()
	{
		// With Rads set, the loading cover must last past 5.9 seconds and lift by 6.1, every panel
		// still opens, and no printed text contains " shown".
		PlayerPrefs.SetInt("Rads", 1);
		Load("MainMenu");
		Do("wait 5.9");
		Assert.False(On("mainPanel"));
		Do("wait 0.2");
		Assert.True(On("mainPanel"));
		Load("Level1");
		Do("enter CarLights", "wait 3", "enter LevelFail", "enter LevelComplete", "GuiManager.Pause");
		Assert.True(On("levelCompletePanel") && On("levelFailPanel") && On("pausePanel"));
		Load("Tank1");
		Do("hit FireEffect Boms", "wait 2");
		Assert.True(On("completePanel"));
		Assert.DoesNotContain(" shown", Printed);
	}

	/// <summary>With every network ready, then the first unready, then both: the interstitial comes
	/// from the first ready network in the trigger's order, StartApp last, and a second go shows none.</summary>
	[Theory]
	[InlineData("Level1", "enter LevelComplete", "unity ads shown", "heyzap interstitial shown")]
	[InlineData("Level1", "enter LevelFail", "heyzap interstitial shown", "unity ads shown")]
	[InlineData("Level1", "enter CarLights|wait 3", "heyzap interstitial shown", "unity ads shown")]
	[InlineData("Level1", "GuiManager.Pause", "unity ads shown", "heyzap interstitial shown")]
	[InlineData("Tank1", "hit FireEffect Boms|wait 2", "unity ads shown", "heyzap interstitial shown")]
	public void TriggersTryTheAdNetworksInTurnAndShowOneAtMost(string scene, string play, string first, string second)
	{
		// The extra frame lets any interstitial shown on loading print before Forget clears the
		// output. The trigger runs twice yet must print exactly one shown line, and the network
		// that answered is then marked unready, so the next pass expects the next network and the
		// third StartApp.
		foreach (var expected in new[] { first, second, "startapp ad shown" })
		{
			Load(scene);
			Host.Frame();
			Forget();
			Do(play.Split('|'));
			Do(play.Split('|'));
			Assert.Equal(new[] { expected }, Printed.Split('\n').Select(l => l.TrimEnd()).Where(l => l.EndsWith(" shown")));
			Advertisement.unready |= expected.StartsWith("unity");
			HZInterstitialAd.unready |= expected.StartsWith("heyzap");
		}
	}

	[Fact]
	public void LevelCompleteRecordsOnlyTheLoadedLevel()
	{
		// lOne is cleared too, so a stray write to level 1's flag would show.
		PlayerPrefs.SetInt("lOne", 0);
		PlayerPrefs.SetInt("lTen", 0);
		Load("Level10");
		Do("enter LevelComplete");
		Assert.Equal(1, PlayerPrefs.GetInt("lTen"));
		Assert.Equal(0, PlayerPrefs.GetInt("lOne"));
	}

	[Fact]
	public void OtherCollidersDoNothingAtTheTriggers()
	{
		PlayerPrefs.SetInt("Reward", 0);
		Load("Level1");
		// The Marine argument makes another collider enter each trigger; none may open a panel,
		// start the fire, pay coins or stop time.
		Do("enter LevelComplete Marine", "enter LevelFail Marine", "enter CarLights Marine", "wait 3");
		Assert.False(On("levelCompletePanel") || On("levelFailPanel"));
		Assert.False(Player().transform.FindChild("Fire").gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Reward"));
		Assert.Equal(1, Time.timeScale);
		Load("Tank1");
		Do("enter HandleTank Boms", "hit FireEffect Target", "wait 2");
		Assert.True(Find("FollowCam").GetComponent<Camera>().enabled);
		Assert.False(On("Fire") || On("completePanel"));
	}

	[Fact]
	public void PrivacyScreenIsSkippedOnceAccepted()
	{
		PlayerPrefs.SetInt("accept", 1);
		Load("PrivacyPolicy");
		Assert.True(On("black"));
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
