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
		Host.ClearSaved();
		Host.log.Clear();
		Host.errors.Clear();
		Host.quit = false;
		Host.Seed(1);
		AssetsManager.isLoad = false;
		SoundsManager.isSoundPlay = true;
		Scenes.Register();
		Host.Load(0);
		Host.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal("", Program.Run(c));
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static string Text(string label) { return Find(label).GetComponent<UILabel>().text; }
}
