/*
 * Exercises the main menu and the car-select screen. Each test starts from Play.Fresh and drives
 * input through Play.Run command strings: clicks, touches, releases and frame steps. It then
 * checks scene objects, label texts, stored PlayerPrefs, and the ad log, level and quit flag
 * recorded by Host. GameConfig.checkTop and AssetsManager are also called directly to check the
 * stored top scores and the loaded car table. Bars and Shown read back the stat bar widths and
 * which per-car markers exist for cars 1 to 3.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectTests
{
	[Fact]
	public void ScoresPanelShowsTopAndLastScores()
	{
		Play.Fresh();
		GameConfig.checkTop(50);
		GameConfig.checkTop(120);
		Play.Run("click ScoreButton");
		// After scores 50 then 120, the top list runs highest first with the unused third slot at
		// 0, and LastScore holds the most recent score, 120.
		Assert.Equal(new[] { "120", "50", "0", "120" }, new[] { Play.Text("Top1"), Play.Text("Top2"), Play.Text("Top3"), Play.Text("LastScore") });
		Assert.Null(Play.Find("WelcomePanel"));
		Play.Run("click ScoreBackButton", "frames 30");
		Assert.NotNull(Play.Find("PlayButton"));
		// Thirty frames are stepped before the score panel's x position is compared.
		Assert.Equal(Constant.getRealWidth(), Play.Find("ScorePanel").transform.localPosition.x);
	}

	[Fact]
	public void ExitAsksThenQuits()
	{
		Play.Fresh();
		Play.Run("click ExitButton");
		// Opening the exit dialog logs a full-screen ad tagged gameexit; cancelling leaves
		// Host.quit false, and only confirming sets it.
		Assert.Contains("Ads: full screen gameexit", Host.log);
		Play.Run("click ExitCancelButton");
		Assert.Null(Play.Find("ExitPanel"));
		Assert.False(Host.quit);
		Play.Run("click ExitButton", "click ExitConfirmButton");
		Assert.True(Host.quit);
		Assert.False(Play.Find("MainMusic").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void RateGiftAndMoreGamesShowAds()
	{
		Play.Fresh();
		Play.Run("click GiftButton", "click MoreGamesButton");
		// Each click logs one ad, so the last two log entries appear in click order.
		Assert.Equal(new[] { "Ads: full screen gamestart", "Ads: full screen gamedefault" }, Host.log.GetRange(Host.log.Count - 2, 2));
		Play.Run("click RateButton");
		Assert.Equal("Ads: full screen gamedetail", Host.log[^1]);
		Assert.False(Host.quit);
	}

	[Fact]
	public void PlayStopsMusicAndOpensCarSelect()
	{
		Play.Fresh();
		AudioSource music = Play.Find("MainMusic").GetComponent<AudioSource>();
		Play.Run("click PlayButton");
		Assert.False(music.isPlaying);
		// Play from the menu requests level 1; the select music is checked only after one more
		// frame.
		Assert.Equal(1, Host.level);
		Play.Run("frames 1");
		Assert.True(Play.Find("SelectMusic").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BrowsingFollowsTheSelectedCar()
	{
		Play.Fresh();
		Play.Run("click PlayButton", "click NextButton", "frames 60");
		Transform car2 = Play.Find("Car2").transform;
		// After 60 frames the selected Car2 sits at (0, 25, 100) with scale 30, while the
		// unselected Car1 keeps scale 15.
		Assert.Equal((0f, 25f, 100f, 30f), (car2.position.x, car2.position.y, car2.position.z, car2.localScale.x));
		Assert.Equal(15f, Play.Find("Car1").transform.localScale.x);
		// Bar widths are given in acceleration, speed, life, control order: car 2 gives 135, 90,
		// 135, 135 and car 3 gives 180, 135, 180, 180.
		Assert.Equal(new float[] { 135, 90, 135, 135 }, Bars());
		Assert.Equal(("0", "200"), (Play.Text("Coins"), Play.Text("Price")));
		Assert.NotNull(Play.Find("BuyButton"));
		Assert.Null(Play.Find("PlayButton"));
		// Car 1 shows dark with its number, car 2 is selected and locked, and car 3 is dark and
		// locked.
		Assert.Equal(new[] { "Dark1", "Number1", "Selected2", "Lock2", "Dark3", "Lock3" }, Shown("Dark", "Selected", "Lock", "Number"));
		Play.Run("click NextButton", "click NextButton");
		Assert.Equal(3, CarShower.selecetIndex);
		Assert.Equal(new float[] { 180, 135, 180, 180 }, Bars());
		// Dragging right from x 100 to 250 moves the selection back from 3 to 2; dragging left
		// from 300 to 150 moves it forward again.
		Play.Run("touch 100 400", "frames 1", "touch 250 400", "frames 1", "release", "frames 1");
		Assert.Equal(2, CarShower.selecetIndex);
		Play.Run("touch 300 400", "frames 1", "touch 150 400", "frames 1", "release", "frames 1");
		Assert.Equal(3, CarShower.selecetIndex);
		// Three Prev clicks from car 3 go 2, 1 and then stay at 1.
		Play.Run("click PrevButton", "click PrevButton", "click PrevButton");
		Assert.Equal(1, CarShower.selecetIndex);
		Assert.Equal("OWNED", Play.Text("Price"));
		Assert.NotNull(Play.Find("PlayButton"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BuyingTakesCoinsOnlyWhenThereAreEnough()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("coins", 150);
		Play.Run("click PlayButton", "click NextButton", "click BuyButton");
		// With 150 coins the 200-coin car stays locked and no coins are taken; with 250 the
		// purchase leaves 50.
		Assert.Equal(150, PlayerPrefs.GetInt("coins"));
		Assert.False(AssetsManager.carData[2].unLock);
		Assert.NotNull(Play.Find("Lock2"));
		PlayerPrefs.SetInt("coins", 250);
		Play.Run("click BuyButton");
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal(("OWNED", "50"), (Play.Text("Price"), Play.Text("Coins")));
		Assert.NotNull(Play.Find("PlayButton"));
		Play.Run("click BackButton", "click PlayButton", "click NextButton");
		Assert.Equal("OWNED", Play.Text("Price"));
		// Clearing isLoad and loading the config again checks that the unlock of car 2 is kept
		// while car 3 stays locked.
		AssetsManager.isLoad = false;
		GameConfig.getLocalConfig();
		Assert.True(AssetsManager.carData[2].unLock);
		Assert.False(AssetsManager.carData[3].unLock);
	}

	[Fact]
	public void PlayAnOwnedCarOrGoBack()
	{
		Play.Fresh();
		Play.Run("click PlayButton", "click BackButton");
		Assert.Equal(0, Host.level);
		Play.Run("click PlayButton", "frames 1");
		AudioSource music = Play.Find("SelectMusic").GetComponent<AudioSource>();
		// Playing the owned car 1 stops the select music, requests level 2 and parents Car1 under
		// Player.
		Play.Run("click PlayButton", "frames 3");
		Assert.False(music.isPlaying);
		Assert.Equal(2, Host.level);
		Assert.Equal(Play.Find("Player").transform, Play.Find("Car1").transform.parent);
	}

	[Fact]
	public void TopScoresKeepTheBestThreeHighestFirst()
	{
		Play.Fresh();
		// checkTop(0) returns the top list, here three zeros on a fresh start.
		Assert.Equal(new List<int> { 0, 0, 0 }, GameConfig.checkTop(0));
		foreach (int score in new[] { 50, 120, 80, 10 }) GameConfig.checkTop(score);
		// Of 50, 120, 80 and 10, score 10 is dropped from the top three but kept as lastScore;
		// reading with checkTop(0) leaves lastScore at 10.
		Assert.Equal(new List<int> { 120, 80, 50 }, GameConfig.checkTop(0));
		Assert.Equal(10, PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void ConfigLoadsThreeCarsByNumber()
	{
		Play.Fresh();
		// Slot 0 is empty because cars are numbered from 1; their stats are held as strings.
		Assert.Null(AssetsManager.carData[0]);
		CarModel car = AssetsManager.carData[1];
		Assert.Equal(("Car1", "3", "2", "1", "2", "0", true), (car.carName, car.life, car.aSpeed, car.maxSpeed, car.control, car.price, car.unLock));
		Assert.False(AssetsManager.carIsLock(3));
		Assert.Equal("500", AssetsManager.carData[3].price);
	}

	static float[] Bars()
	{
		// Reads the x scale of the four stat bars in a fixed order.
		return new[] { "AccBar", "SpeedBar", "LifeBar", "ControlBar" }.Select(n => Play.Find(n).transform.localScale.x).ToArray();
	}

	static string[] Shown(params string[] prefixes)
	{
		List<string> shown = new List<string>();
		for (int i = 1; i <= 3; i++)
			foreach (string p in prefixes) if (Play.Find(p + i) != null) shown.Add(p + i);
		return shown.ToArray();
	}
}
