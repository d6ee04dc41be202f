using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static Transform player { get { return Play.Find("Player").transform; } }

	static bool Playing(string sound) { return Play.Find(sound).GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void RaceStartsWithTheChosenCarAfterTheCountdown()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("coins", 1000);
		Play.Run("click PlayButton", "click NextButton", "click BuyButton", "click PlayButton", "frames 2");
		Assert.Equal(player, Play.Find("Car2").transform.parent);
		Assert.Null(Play.Find("Car1"));
		Assert.Equal((2.2f, 3, 3, 3), (Player.maxSpeed, Player.aSpeed, Player.control, Player.life));
		Assert.Equal(24, Host.All<SmoothMove>().Count);
		Assert.All(Host.All<CoinTrigger>(), c => Assert.True(c.transform.position.z > player.position.z + 999));
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.True(e.transform.position.z > player.position.z + 399));
		Assert.Equal(-150, Play.Find("Police").transform.position.z);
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
		Play.Find("ItemManager").SetActiveRecursively(false);
		foreach (string tag in new[] { "Enemy", "Item" })
			foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag)) g.SetActiveRecursively(false);
		float z = player.position.z, offset = Camera.main.transform.position.z - z;
		Play.Run("frames 60");
		float first = player.position.z - z;
		Play.Run("frames 60");
		Assert.True(player.position.z - z > 2 * first);
		Assert.Equal(offset, Camera.main.transform.position.z - player.position.z, 2);
		Play.Run("tilt 1", "frames 60");
		Assert.Equal(26, player.position.x);
		Play.Run("tilt -1", "frames 120");
		Assert.Equal(-24, player.position.x);
		Play.Run("tilt 0", "touch 200 200", "frames 120");
		Assert.Equal((true, 1.6f), (Player.isAcc, Player.getRatio()));
		Assert.True(Playing("AccSound"));
		Assert.True(Play.Find("Blur").GetComponent<Renderer>().enabled);
		Play.Run("release", "frames 120");
		Assert.Equal((false, 1f), (Player.isAcc, Player.ratio));
		Assert.False(Playing("AccSound"));
		Assert.Equal(Player.getCurScore().ToString(), Play.Text("Score"));
		Assert.Equal(("00:00:09", "x0", "" + Player.distance), (Play.Text("Time"), Play.Text("CoinCount"), Play.Text("Distance")));
		Assert.Equal(0.999f, Play.Find("LifeBar").GetComponent<UIFilledSprite>().fillAmount);
		Assert.Equal("60.00", Play.Find("Debug").guiText.text);
		Assert.NotEqual(Quaternion.identity.eulerAngles, Play.Find("L1").transform.localEulerAngles);
		float lowest = 101.5f;
		for (int i = 0; i < 25; i++)
		{
			Play.Run("frames 60");
			lowest = Mathf.Min(lowest, Camera.main.transform.position.y);
		}
		Assert.True(lowest < 40);
		Assert.All(Host.All<SmoothMove>(), r => Assert.InRange(r.transform.position.z, player.position.z - 300, player.position.z + 2400));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void CoinsAddUpAndTheSixthLaysANewRow()
	{
		Play.Race();
		for (int i = 1; i <= 5; i++) Play.Hit(Play.Find("coin" + i));
		Assert.Equal(5, Player.coins);
		Assert.True(Playing("CoinSound"));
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
		traffic[0].transform.position = player.position - new Vector3(0, 0, 150);
		traffic[1].transform.position = traffic[2].transform.position;
		Play.Run("frames 1");
		Assert.True(traffic[0].transform.position.z > player.position.z + 700);
		Assert.NotEqual(traffic[1].transform.position, traffic[2].transform.position);
		Play.Find("Police").transform.position = new Vector3(0, 3, -1000);
		Play.Hit(traffic[3]);
		Assert.Equal(2, Player.life);
		Assert.True(Player.isSleep && !Controller.isControlAble && traffic[3].GetComponent<Move>().isSleep);
		Assert.True(Play.Find("coin1").GetComponent<Move>().isSleep);
		bool blinked = false;
		for (int i = 0; i < 120; i++)
		{
			Play.Run("frames 1");
			blinked |= !Play.Find("Car1").GetComponent<MeshRenderer>().enabled;
		}
		Assert.True(blinked);
		Assert.Equal(1, player.position.x);
		Assert.Equal(player.position.z - 100, Play.Find("Police").transform.position.z, 0);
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
		Assert.Equal(100, player.position.z - police.position.z, 0);
		Assert.False(Playing("PoliceSound"));
		Play.Run("frames 30");
		Assert.InRange(player.position.z - police.position.z, 80, 99);
		Assert.True(Playing("PoliceSound"));
		Play.Hit(police.gameObject);
		Assert.Equal(1, Player.life);
		police.position = new Vector3(0, 3, player.position.z - 300);
		Play.Run("frames 1");
		Assert.False(Playing("PoliceSound"));
	}
}
