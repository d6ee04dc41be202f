using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Looked up on each use rather than cached, so it follows the Player object of whichever scene
	/// is loaded at the time.
	/// </summary>
	static Transform player { get { return Play.Find("Player").transform; } }

	/// <summary>
	/// The AudioSource stub stays playing from Play until Stop, so this shows whether the game has
	/// stopped the sound, not whether a clip ended.
	/// </summary>
	static bool Playing(string sound) { return Play.Find(sound).GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void RaceStartsWithTheChosenCarAfterTheCountdown()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("coins", 1000);
		Play.Run("click PlayButton", "click NextButton", "click BuyButton");
		// Set before the start. 0.666 is two lives of three, while the tuple below expects life to
		// read 3 again once the race runs.
		Player.life = 2;
		Play.Run("click PlayButton", "frames 2");
		Assert.Equal(0.666f, MainGame_UI.instance.life_Fill.fillAmount);
		Assert.Equal(player, Play.Find("Car2").transform.parent);
		Assert.Null(Play.Find("Car1"));
		Assert.Equal((2.2f, 3, 3, 3), (Player.maxSpeed, Player.aSpeed, Player.control, Player.life));
		Assert.Equal(24, Host.All<SmoothMove>().Count);
		Assert.All(Host.All<CoinTrigger>(), c => Assert.True(c.transform.position.z > player.position.z + 999));
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.True(e.transform.position.z > player.position.z + 399));
		Assert.Equal(-150, Play.Find("Police").transform.position.z);
		// Countdown timing: "3" shows after 2 frames and "1" after 122. The state turns Normal by
		// frame 244, which is why Play.Race runs 245 frames.
		Assert.Equal("3", Play.Text("Ready3"));
		Assert.True(Playing("ReadySound"));
		Play.Run("frames 120");
		Assert.Equal("1", Play.Text("Ready1"));
		Assert.Null(Play.Find("Ready3"));
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Play.Run("frames 122");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.True(Playing("RunSound"));
		Assert.NotNull(Play.Find("PauseButton"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void DrivingSteeringAndAcceleration()
	{
		Play.Race();
		// Items and all Enemy and Item objects are deactivated so that nothing collides while
		// speed and steering are measured. Deactivated objects also drop out of
		// FindGameObjectsWithTag.
		Play.Find("ItemManager").SetActiveRecursively(false);
		foreach (string tag in new[] { "Enemy", "Item" })
			foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag)) g.SetActiveRecursively(false);
		float z = player.position.z, offset = Camera.main.transform.position.z - z;
		Play.Run("frames 60");
		float first = player.position.z - z;
		Play.Run("frames 60");
		// Covering more than twice the first second's distance in two seconds means the speed
		// rose.
		Assert.True(player.position.z - z > 2 * first);
		Assert.Equal(offset, Camera.main.transform.position.z - player.position.z, 2);
		Play.Run("tilt 1", "frames 60");
		// Exact values after a full second or two of tilt mean the car rests at these side limits,
		// 26 and -24, rather than still moving.
		Assert.Equal(26, player.position.x);
		Play.Run("tilt -1", "frames 120");
		Assert.Equal(-24, player.position.x);
		Play.Run("tilt 0", "touch 200 200", "frames 120");
		// 1.6 is where getRatio caps the ratio, as SpeedRatioIsCappedAndTheTimeFactorGrows shows
		// for a maxSpeed of 1.6.
		Assert.Equal((true, 1.6f), (Player.isAcc, Player.getRatio()));
		Assert.True(Playing("AccSound"));
		Assert.True(Play.Find("Blur").GetComponent<Renderer>().enabled);
		Play.Run("release", "frames 120");
		Assert.Equal((false, 1f), (Player.isAcc, Player.ratio));
		Assert.False(Playing("AccSound"));
		Assert.Equal(Player.getCurScore().ToString(), Play.Text("Score"));
		// 540 frames have run since the start (60 + 60 + 60 + 120 + 120 + 120), which is 9 s. No
		// coins were taken because the items were deactivated.
		Assert.Equal(("00:00:09", "x0", "" + Player.distance), (Play.Text("Time"), Play.Text("CoinCount"), Play.Text("Distance")));
		Assert.Equal(0.999f, Play.Find("LifeBar").GetComponent<UIFilledSprite>().fillAmount);
		Assert.Equal("60.00", Play.Find("Debug").guiText.text);
		Assert.NotEqual(Quaternion.identity.eulerAngles, Play.Find("L1").transform.localEulerAngles);
		// The start value is an upper bound for the camera height. Over 25 s the camera is
		// expected to dip below 40.
		float lowest = 101.5f;
		for (int i = 0; i < 25; i++)
		{
			Play.Run("frames 60");
			lowest = Mathf.Min(lowest, Camera.main.transform.position.y);
		}
		Assert.True(lowest < 40);
		// The 24 road pieces are expected to stay in a window from 300 behind to 2400 ahead of the
		// player.
		Assert.All(Host.All<SmoothMove>(), r => Assert.InRange(r.transform.position.z, player.position.z - 300, player.position.z + 2400));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void RailsTurnTheCarBackUnlessInvincible()
	{
		Play.Race();
		// Yawed 30°. Tilting for one second is expected to turn the car part of the way back
		// toward straight.
		player.rotation = Quaternion.Euler(0, 30, 0);
		Play.Run("tilt 1", "frames 60");
		Assert.InRange(player.eulerAngles.y, 1, 29);
		player.rotation = Quaternion.Euler(0, 30, 0);
		// Invincibility plus a collider time a minute ahead are expected to let the car reach the
		// limit with its 30° yaw kept.
		Player.invincible = true;
		Player.colliderTime = Time.time + 60;
		Play.Run("tilt -1", "frames 150");
		Assert.Equal(-24, player.position.x);
		Assert.Equal(30, player.eulerAngles.y, 2);
	}

	[Fact]
	public void CoinsAddUpAndTheSixthLaysANewRow()
	{
		Play.Race();
		for (int i = 1; i <= 5; i++) Play.Hit(Play.Find("coin" + i));
		Assert.Equal(5, Player.coins);
		Assert.True(Playing("CoinSound"));
		// After the sixth coin, every remaining coin is expected to share one x and to sit about
		// 1000 ahead, forming a new row.
		Play.Hit(Play.Find("coin6"));
		Assert.Equal(6, Player.coins);
		CoinTrigger[] row = Host.All<CoinTrigger>().ToArray();
		Assert.Single(row.Select(c => c.transform.position.x).Distinct());
		Assert.InRange(row[0].transform.position.z - player.position.z, 990, 1000);
	}

	[Fact]
	public void TrafficComesBackAndCrashesCostALife()
	{
		Play.Race();
		GameObject[] traffic = GameObject.FindGameObjectsWithTag("Enemy");
		// A car left 150 behind is expected to jump more than 700 ahead in one frame. Two cars put
		// on one spot are expected to be moved apart.
		traffic[0].transform.position = player.position - new Vector3(0, 0, 150);
		traffic[1].transform.position = traffic[2].transform.position;
		Play.Run("frames 1");
		Assert.True(traffic[0].transform.position.z > player.position.z + 700);
		Assert.NotEqual(traffic[1].transform.position, traffic[2].transform.position);
		// Moved far back so that it cannot touch the car. It is still expected about 100 behind
		// once the crash is over.
		Play.Find("Police").transform.position = new Vector3(0, 3, -1000);
		Play.Hit(traffic[3]);
		Assert.Equal(2, Player.life);
		// A crash puts the player, the struck car and the coins to sleep and takes away control
		// until the player tilts again.
		Assert.True(Player.isSleep && !Controller.isControlAble && traffic[3].GetComponent<Move>().isSleep);
		Assert.True(Play.Find("coin1").GetComponent<Move>().isSleep);
		bool blinked = false;
		for (int i = 0; i < 120; i++)
		{
			Play.Run("frames 1");
			// Car1 is expected to hide its renderer in at least one of these 120 frames.
			blinked |= !Play.Find("Car1").GetComponent<MeshRenderer>().enabled;
		}
		Assert.True(blinked);
		// The car is expected back at x 1 after the crash.
		Assert.Equal(1, player.position.x);
		Assert.InRange(player.position.z - Play.Find("Police").transform.position.z, 98, 102);
		Assert.All(traffic, e => Assert.True(e.transform.position.z > player.position.z + 300));
		Play.Run("tilt 1", "frames 5");
		Assert.True(Controller.isControlAble && player.position.x > 1);
		Assert.False(Play.Find("coin1").GetComponent<Move>().isSleep);
	}

	[Fact]
	public void PoliceClosesInAfterACrashSoundsItsSirenAndCrashes()
	{
		Play.Race();
		Transform police = Play.Find("Police").transform;
		police.position = new Vector3(0, 3, -1000);
		Play.Hit(GameObject.FindGameObjectsWithTag("Enemy")[0]);
		Play.Run("frames 120");
		Assert.InRange(player.position.z - police.position.z, 98, 102);
		Play.Run("frames 30");
		// The police close from about 100 to under 99 within half a second of the crash ending.
		Assert.InRange(player.position.z - police.position.z, 80, 99);
		Assert.True(Playing("PoliceSound"));
		// A police crash costs the second life, 3 to 1 in all. The car spins and is straight again
		// after 65 frames.
		Play.Hit(police.gameObject);
		Play.Run("frames 5");
		Assert.InRange(player.eulerAngles.y, 1, 359);
		Play.Run("frames 60");
		Assert.Equal((1, 0f), (Player.life, player.eulerAngles.y));
		// 300 behind, the siren is expected to stop in the next frame.
		police.position = new Vector3(0, 3, player.position.z - 300);
		Play.Run("frames 1");
		Assert.False(Playing("PoliceSound"));
	}

	[Fact]
	public void PowerUpsComeAreTakenAndRunOut()
	{
		Play.Race();
		PowerupMove first = Host.All<PowerupMove>().Single();
		Assert.InRange(first.transform.position.z - player.position.z, 990, 1001);
		// The player is put 25 to the side and 150 past the power-up, so it is missed. Two frames
		// later the old one is expected destroyed and a new one made.
		player.position = first.transform.position + new Vector3(first.transform.position.x > 0 ? -25 : 25, 0, 150);
		Play.Run("frames 2");
		Assert.False(first);
		Assert.NotNull(Host.All<PowerupMove>().Single());
		ItemManager manager = Play.Find("ItemManager").GetComponent<ItemManager>();
		// The manager is turned off and reset so that only the three prefabs made below appear.
		// Each is taken with Play.Hit.
		manager.gameObject.SetActiveRecursively(false);
		ItemManager.init();
		int items = Player.items;
		foreach (GameObject prefab in manager.items)
		{
			GameObject item = (GameObject)Object.Instantiate(prefab);
			Play.Run("frames 1");
			Play.Hit(item);
			Assert.False(item);
		}
		Assert.True(Player.powerup_invisible && Player.powerup_megnet && Player.powerup_invincible);
		Assert.Equal((items + 3, 0), (Player.items, ItemManager.ItemId));
		// Invisibility swaps the car's shader, and invincibility lifts getRatio to the 1.6 cap.
		Assert.Equal("Transparent/Diffuse", Play.Find("Car1").GetComponent<MeshRenderer>().material.shader.name);
		Assert.Equal(1.6f, Player.getRatio());
		Assert.True(Play.Find("Tail").GetComponent<Renderer>().enabled);
		Transform coin = Play.Find("coin1").transform;
		coin.position = player.position + new Vector3(20, 5, 50);
		Play.Run("frames 1");
		// With the magnet, a coin 20 to the side closes to 10 in one frame, checked to whole
		// units.
		Assert.Equal(player.position.x + 10, coin.position.x, 0);
		GameObject enemy = GameObject.FindGameObjectsWithTag("Enemy")[0];
		Play.Hit(enemy);
		Play.Run("frames 45");
		Assert.True(enemy.transform.position.z > player.position.z + 700);
		Player.powerup_invincible = false;
		// With invincibility off but invisibility still on, a crash costs no life.
		Play.Hit(GameObject.FindGameObjectsWithTag("Enemy")[1]);
		Assert.Equal(3, Player.life);
		// 11.5 s minus the 50 frames already run since the pickups. The icon is expected gone here
		// and back 60 frames later, then all effects end after 160 more: about 907 frames, or 15
		// s, from the last pickup.
		Play.Run("frames " + (11.5 * 60 - 50));
		Assert.Null(Play.Find("InvisibleIcon"));
		Play.Run("frames 60");
		Assert.NotNull(Play.Find("InvisibleIcon"));
		Play.Run("frames 160");
		Assert.False(Player.powerup_invisible || Player.powerup_megnet);
		Assert.Equal("Unlit/Texture", Play.Find("Car1").GetComponent<MeshRenderer>().material.shader.name);
		Assert.Null(Play.Find("MagnetIcon"));
	}

	[Fact]
	public void PauseAndResumeKeepThePowerUpClock()
	{
		Play.Race();
		Player.powerup_megnet = true;
		float start = Player.powerupTime_xitie = Time.time - 1;
		Play.Run("click PauseButton");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Assert.Equal("Ads: full screen gamepause", Host.log[^1]);
		float z = player.position.z;
		Play.Run("frames 300");
		Assert.Equal(z, player.position.z);
		Assert.NotNull(Play.Find("MagnetIcon"));
		Play.Run("click PauseRankButton", "frames 30");
		Assert.Equal((-Constant.getRealWidth(), "0"), (Play.Find("PausePanel").transform.localPosition.x, Play.Text("Rank1")));
		Play.Run("click RankBackButton", "frames 30");
		Assert.Null(Play.Find("RankListPanel"));
		Assert.Equal(0, Play.Find("PausePanel").transform.localPosition.x);
		Play.Run("click ResumeButton");
		// The power-up start moves forward by the pause: 360 of its frames are the 300 + 30 + 30
		// run above.
		Assert.Equal(start + 6.05f, Player.powerupTime_xitie, 2);
		Assert.Null(Play.Find("PausePanel"));
		Play.Run("key escape");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Play.Run("key escape");
		Assert.Equal(Constant.State_Normal, Player.gameState);
	}

	[Fact]
	public void LastLifeEndsTheRaceThenAgain()
	{
		Play.Race();
		// Puts 5 on the top list before the race, so BestScore reads "5".
		GameConfig.checkTop(5);
		Play.Find("Police").transform.position = new Vector3(0, 3, -1000);
		GameObject magnet = (GameObject)Object.Instantiate(Play.Find("ItemManager").GetComponent<ItemManager>().items[1]);
		Play.Run("frames 1");
		// A magnet picked up makes items 1. Without coins, the score then depends on distance and
		// that one item.
		Play.Hit(magnet);
		Assert.Equal(1, Player.items);
		Player.life = 1;
		Play.Hit(GameObject.FindGameObjectsWithTag("Enemy")[0]);
		Play.Run("click PauseButton");
		Assert.Null(Play.Find("GameOverPanel"));
		Play.Run("frames 120");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		int score = (int)Player.getCurScore();
		Assert.Equal(new[] { "" + score, "5", "" + Player.distance, "00:00:02", "0" },
			new[] { "FinalScore", "BestScore", "FinalDistance", "FinalTime", "FinalCoins" }.Select(Play.Text));
		Assert.Equal(score, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(new[] { 5, score, 0 }, GameConfig.checkTop(0));
		Play.Run("click OverRankButton");
		Assert.Equal(("5", "" + score), (Play.Text("Rank1"), Play.Text("Rank2")));
		Play.Run("click RankBackButton", "click AgainButton");
		Assert.Null(Play.Find("GameOverPanel"));
		Play.Run("frames 245");
		// Again restarts with three lives and Car1. No coins or items yet, so the score equals the
		// distance.
		Assert.Equal((Constant.State_Normal, 3), (Player.gameState, Player.life));
		Assert.Equal(Player.distance, Player.getCurScore());
		Assert.Equal(player, Play.Find("Car1").transform.parent);
	}

	[Fact]
	public void LeavingBanksCoinsThatBuyCars()
	{
		Play.Race();
		PlayerPrefs.SetInt("coins", 150);
		Player.addScore(60);
		Play.Run("click PauseButton", "click PauseSelectButton");
		// Leaving through the menu banks the race's coins: 150 + 60 = 210. Car 2 then costs 200,
		// which leaves 10. The game-over menu banks 7 more, giving 17.
		Assert.Equal((1, 210), (Host.level, PlayerPrefs.GetInt("coins")));
		Play.Run("click NextButton", "click BuyButton", "click PlayButton", "frames 245");
		Assert.Equal((2, 10), (Host.level, PlayerPrefs.GetInt("coins")));
		Assert.Equal(player, Play.Find("Car2").transform.parent);
		Player.addScore(7);
		Player.life = 1;
		Play.Find("Police").transform.position = new Vector3(0, 3, -1000);
		Play.Hit(GameObject.FindGameObjectsWithTag("Enemy")[0]);
		Play.Run("frames 120", "click OverMenuButton");
		Assert.Equal((0, 17), (Host.level, PlayerPrefs.GetInt("coins")));
	}

	[Fact]
	public void SoundButtonSilencesEverything()
	{
		Play.Race();
		Play.Run("click SoundButton");
		Assert.False(SoundsManager.isSoundPlay);
		Play.Hit(Play.Find("coin1"));
		// The touch is still held when the sound comes back on, so AccSound is expected to start
		// in the next frame.
		Play.Run("touch 1 1", "frames 10");
		Assert.DoesNotContain(Host.All<AudioSource>(), a => a.isPlaying);
		Play.Run("click SoundButton", "frames 1");
		Assert.True(Playing("AccSound"));
	}

	[Fact]
	public void ViewportCameraFollowsItsReferencePoints()
	{
		Play.Race();
		Camera view = Play.Find("ViewportCamera").camera;
		float x = view.rect.x;
		Play.Run("tilt 1", "frames 60");
		Assert.True(view.rect.x > x);
		// The viewport camera is expected to move right with the car, with its orthographic size
		// matching its rect height.
		Assert.Equal(view.rect.height, view.orthographicSize);
	}

	[Fact]
	public void SpeedRatioIsCappedAndTheTimeFactorGrows()
	{
		// Sets statics directly, without Play.Fresh, so it sees whatever an earlier test left in
		// the other fields.
		Player.maxSpeed = 1.6f;
		Player.ratio = 2;
		Assert.Equal(1.6f, Player.getRatio());
		Player.ratio = 0.5f;
		Player.powerup_invincible = true;
		Assert.Equal(1.6f, Player.getRatio());
		Player.powerup_invincible = false;
		Assert.Equal(0.5f, Player.getRatio());
		Player.time_pause = 0;
		float[] factors = new[] { 10f, 75f, 200f }.Select(t => { Player.gameTime = Time.time - t; return Player.getTimeDelea(); }).ToArray();
		Assert.Equal(new[] { 1f, 1.5f, 2f }, factors);
		Player.gameTime = Time.time - 100;
		Player.time_pause = 25;
		// 100 s since the start less 25 s paused leaves 75 s, the case that gives 1.5 above.
		Assert.Equal(1.5f, Player.getTimeDelea(), 2);
	}

	[Fact]
	public void PowerUpsRunFifteenSecondsOfUnpausedTime()
	{
		Play.Race();
		Player p = Player.getInstance();
		Player.powerup_megnet = Player.powerup_invincible = true;
		Player.powerupTime_xitie = Time.time - 16;
		Player.powerupTime_jiasu = 0;
		// With the magnet 16 s old, powerupControl is expected to keep it on while paused and end
		// it once the state is Normal. Invincibility, timed from jiasu, is expected to stay on.
		Player.gameState = Constant.State_Pause;
		Player.time_pause = 5;
		p.powerupControl();
		Assert.True(Player.powerup_megnet);
		Player.gameState = Constant.State_Normal;
		p.powerupControl();
		Assert.False(Player.powerup_megnet);
		Assert.True(Player.powerup_invincible);
	}

	[Fact]
	public void TimeIsShownTruncatedInTheRaceAndRoundedAtTheEnd()
	{
		Play.Race();
		// 3725.6 s is 1 h 2 min 5.6 s. The race label truncates it to 05 s and the game-over text
		// rounds it to 06 s. Hours are not capped at two digits, so 360000 s shows as 100 h.
		Player.time = 3725.6f;
		Play.Run("frames 1");
		Assert.Equal("01:02:05", Play.Text("Time"));
		Assert.Equal("01:02:06", new GameOverUI().showTime());
		Player.time = 360000;
		Assert.Equal("100:00:00", new GameOverUI().showTime());
		Player.coins = 2;
		Player.distance = 10;
		Player.items = 1;
		// 13 from a distance of 10, 2 coins and 1 item.
		Assert.Equal(13, Player.getCurScore());
	}
}
