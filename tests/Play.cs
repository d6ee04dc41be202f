// Test helpers: a fresh start of the game through the example's scenes and commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A first start: nothing saved, the start screen loaded.
	public static void Fresh()
	{
		Host.echo = false;
		Host.Reset();
		Host.Seed(1);
		AssetsManager.isLoad = false;
		SoundsManager.isSoundPlay = true;
		Player.ratio = 0.1f;
		Player.invincible = Player.isSleep = Player.isAcc = Pause.isEnabled = false;
		Scenes.Register();
		Host.Load(0);
		Host.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal("", Program.Run(c));
	}

	// A race with the given car (bought with saved coins), past the 4 s countdown.
	public static void Race(int car = 1)
	{
		Fresh();
		PlayerPrefs.SetInt("coins", 1000);
		Run("click PlayButton");
		for (int i = 1; i < car; i++) Run("click NextButton");
		if (car > 1) Run("click BuyButton");
		Run("click PlayButton", "frames 245");
	}

	// Puts the object on the player, so that they touch in the next frame.
	public static void Hit(GameObject thing)
	{
		thing.transform.position = Find("Player").transform.position;
		Run("frames 1");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static string Text(string label) { return Find(label).GetComponent<UILabel>().text; }
}
