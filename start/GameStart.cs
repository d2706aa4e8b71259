using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// Boots the game as its first scene would and carries out the typed commands of the start.
public static class GameStart
{
	// Frames run after each command.
	public const int FramesAfterCommand = 5;

	public static void Boot()
	{
		EngineHost.Reset();
		Scenes.Register();
		EngineHost.RegisterScene("Common", Common.Build);
		EngineHost.LoadScene("Common", true);
		EngineHost.LoadScene("TitleScene", false);
		EngineHost.RunFrames(FramesAfterCommand);
	}

	public static void Quit()
	{
		EngineHost.Quit();
	}

	// Carries out one command and returns what it prints.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return string.Empty;
		}
		string output = string.Empty;
		switch (words[0]) {
		case "tap":
			Vector2 at = new Vector2(Number(words[1]), Number(words[2]));
			EngineHost.SetMouse(at, true);
			EngineHost.Step();
			EngineHost.SetMouse(at, false);
			break;
		case "drag":
			Vector2 from = new Vector2(Number(words[1]), Number(words[2]));
			Vector2 to = new Vector2(Number(words[3]), Number(words[4]));
			EngineHost.SetMouse(from, true);
			EngineHost.Step();
			const int steps = 10;
			for (int i = 1; i <= steps; i++) {
				EngineHost.SetMouse(Vector2.Lerp(from, to, (float)i / steps), true);
				EngineHost.Step();
			}
			EngineHost.SetMouse(to, false);
			break;
		case "click":
			int nth = 0;
			bool numbered = words.Length > 2 && int.TryParse(words[words.Length - 1], out nth);
			string name = string.Join(" ", words.Skip(1).Take(words.Length - (numbered ? 2 : 1)));
			output = InFrame(() => Click(name, nth));
			break;
		case "event":
			output = InFrame(() => SendEvent(words[1], words.Length > 2 ? int.Parse(words[2]) : 0));
			break;
		case "back":
			EngineHost.PressKey(KeyCode.Escape);
			break;
		case "wait":
			EngineHost.RunSeconds(Number(words[1]));
			break;
		case "screen":
			output = Screen();
			break;
		default:
			return "unknown command: " + words[0] + " (tap X Y, drag X1 Y1 X2 Y2, click NAME, event PATH [ARG], back, wait SECONDS, screen)";
		}
		EngineHost.RunFrames(FramesAfterCommand);
		return output;
	}

	// Runs the action during the next frame, before Update, as NGUI and the FSMs act.
	static string InFrame(Func<string> action)
	{
		string output = string.Empty;
		Action once = null;
		once = () => {
			EngineHost.BeforeUpdate -= once;
			output = action();
		};
		EngineHost.BeforeUpdate += once;
		EngineHost.Step();
		return output;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// What NGUI does after its hit test finds the object: press, release, click. The last active
	// object of that name, or the nth (from 1); the hit test skips an object whose collider is off.
	static string Click(string name, int nth)
	{
		GameObject[] named = UnityEngine.Object.FindObjectsOfType<Transform>()
			.Select(t => t.gameObject)
			.Where(o => o.name == name && o.activeInHierarchy).ToArray();
		if (named.Length == 0 || nth > named.Length) {
			return "no active object named " + name + (nth > 0 ? " number " + nth : "");
		}
		GameObject target = named[nth > 0 ? nth - 1 : named.Length - 1];
		Collider collider = target.GetComponent<Collider>();
		if (collider == null || !collider.enabled) {
			return name + ": its collider is off, so the touch does not reach it";
		}
		UICamera.Click(target);
		return string.Empty;
	}

	// The global event of that path in FSMIDtoName, as the scenes' buttons and FSMs send it.
	static string SendEvent(string path, int arg)
	{
		foreach (string entry in FSMIDtoName.FSMID) {
			int comma = entry.LastIndexOf(',');
			if (entry.Substring(0, comma) == path) {
				Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(int.Parse(entry.Substring(comma + 1)), arg);
				return string.Empty;
			}
		}
		return "no event " + path;
	}

	// The scene stack and the texts of the active labels: what a player would see.
	public static string Screen()
	{
		StringBuilder text = new StringBuilder();
		Stack<GameObject> stack = (Stack<GameObject>)Build.Get(Singleton<GameStateManager>.Instance, "sceneStack");
		text.Append("scenes: ").Append(string.Join(" | ", stack.Reverse().Select(o => o ? o.name : "null")));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) {
			if (label.enabled && label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text)) {
				text.Append('\n').Append(label.name).Append(": ").Append(label.text);
			}
		}
		return text.ToString();
	}
}
