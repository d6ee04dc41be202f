// The start: plays the engine's part for the game. It builds the scenes (Scenes.cs), loads scene 0
// and runs typed commands, one a line, from the console or from the file named as its argument.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scenes must be registered before Load(0), which runs the builder stored under that number.
	/// Commands are then read until input ends or Host.quit is set, and each result is written as
	/// is, so an empty result prints nothing.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(0);
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : System.Console.In;
		string line;
		while (!Host.quit && (line = input.ReadLine()) != null) System.Console.Write(Run(line));
	}

	// Runs one command; returns what it has to print.
	public static string Run(string line)
	{
		// Repeated or leading spaces give no empty words, so a blank line returns an empty string
		// without running a frame.
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		// The key joins the verb and its argument count, so "touch 10 20" becomes "touch/2"; a
		// known verb with the wrong count, or any other word, falls through to the usage text.
		switch (w[0] + "/" + (w.Length - 1))
		{
			case "click/1": return Click(w[1]);
			case "touch/2": Host.Touch(Number(w[1]), Number(w[2])); return "";
			case "release/0": Host.Release(); return "";
			case "tilt/1": Host.Tilt(Number(w[1])); return "";
			// The key is set and one frame runs at once, so that frame's Updates read it before
			// Frame clears it; any key name but escape gets the usage text.
			case "key/1" when w[1] == "escape": Host.Key(KeyCode.Escape); Host.Frame(); return "";
			case "frames/1": Host.Frames(int.Parse(w[1])); return "";
			case "show/0": return Show();
			case "quit/0": Host.quit = true; return "";
		}
		return "commands: click NAME, touch X Y, release, tilt X, key escape, frames N, show, quit\n";
	}

	/// <summary>
	/// Invariant culture reads a decimal point the same way in any locale; text that is not a
	/// number throws.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// An NGUI button sends its message in the frame it is clicked; a hidden one can't be clicked.
	static string Click(string name)
	{
		GameObject found = GameObject.Find(name);
		Button button = found == null ? null : found.GetComponent<Button>();
		if (button == null) return "no button " + name + " on screen\n";
		// The message is sent inside the frame, after the Starts and before the Updates, and
		// nothing is printed when it succeeds.
		Host.Frame(() => button.target.SendMessage(button.message));
		return "";
	}

	static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Host.level + ", time " + Time.time.ToString("F2"));
		// Host.All counts only active objects, so this lists the shown panels and other plain
		// objects under UI Root, leaving buttons and labels to their own lines.
		List<Transform> ui = Host.All<Transform>().Where(t => UnderUI(t) && t.GetComponent<Button>() == null && t.GetComponent<UILabel>() == null).ToList();
		s.AppendLine("shown: " + string.Join(" ", ui.Select(t => t.gameObject.name)));
		s.AppendLine("buttons: " + string.Join(" ", Host.All<Button>().Select(b => b.gameObject.name)));
		s.AppendLine("labels: " + string.Join(", ", Host.All<UILabel>().Select(l => l.gameObject.name + "=" + l.text)));
		foreach (UIFilledSprite f in Host.All<UIFilledSprite>()) s.Append(f.gameObject.name + " fill " + f.fillAmount.ToString("F2") + "  ");
		foreach (UISlicedSprite b in Host.All<UISlicedSprite>()) s.Append(b.gameObject.name + " width " + b.transform.localScale.x + "  ");
		s.AppendLine();
		// In scene 1 the three cars are the only mesh renderers.
		if (Host.level == 1)
			foreach (MeshRenderer car in Host.All<MeshRenderer>())
				s.AppendLine(car.gameObject.name + " at " + car.transform.position + ", scale " + car.transform.localScale.x.ToString("F1"));
		if (Host.level == 2)
		{
			// Indexed directly by Player.gameState's value, 0 to 3.
			string[] states = { "paused", "racing", "game over", "ready" };
			// The police figure is the player's z minus the police car's, so a positive number
			// means the police car is behind.
			Vector3 p = GameObject.Find("Player").transform.position;
			s.AppendLine("player: " + states[Player.gameState] + ", car " + CarShower.selecetIndex + ", life " + Player.life
				+ ", at " + p + ", ratio " + Player.ratio.ToString("F2") + ", police " + (p.z - GameObject.Find("Police").transform.position.z).ToString("F0")
				+ " behind" + (Player.invincible ? ", invincible" : "") + (Player.isAcc ? ", accelerating" : "")
				+ (Player.powerup_invisible ? ", invisible" : "") + (Player.powerup_megnet ? ", magnet" : "") + (Player.powerup_invincible ? ", boost" : ""));
			s.AppendLine("camera at " + Camera.main.transform.position + ", road pieces " + Host.All<SmoothMove>().Count);
			System.Func<Transform, string> ahead = t => "x " + t.position.x.ToString("F0") + " ahead " + (t.position.z - p.z).ToString("F0");
			s.AppendLine("traffic: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.name + " " + ahead(e.transform))));
			s.AppendLine("coins: " + string.Join(", ", Host.All<CoinTrigger>().Select(c => ahead(c.transform))));
			string[] powerUps = { "invisibility", "magnet", "boost" };
			// BonusType 1, 2 or 3 picks its name at index BonusType - 1.
			s.AppendLine("power-up: " + string.Join(", ", Host.All<PowerupMove>().Select(i => powerUps[i.GetComponent<Test>().BonusType - 1] + " " + ahead(i.transform))));
			s.AppendLine("frame rate " + GameObject.Find("Debug").guiText.text);
		}
		s.AppendLine("sounds: " + string.Join(" ", Host.All<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name)));
		return s.ToString();
	}

	static bool UnderUI(Transform t)
	{
		// The walk starts at the parent, so UI Root itself is not counted as under the UI.
		for (Transform p = t.parent; p != null; p = p.parent) if (p.gameObject.name == "UI Root") return true;
		return false;
	}
}
