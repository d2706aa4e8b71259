using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the start on a fresh save folder and goes from the title to the map; the tests drive it
// with the start's own commands.
public abstract class Play
{
	protected readonly string saveFolder;

	protected Play()
	{
		saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", saveFolder);
		Boot();
	}

	// A run of the start, from the title's start button to the map.
	protected static void Boot()
	{
		GameStart.Boot();
		Run("click StartButton");
	}

	// A new run of the start on the same save folder, after the last one quit.
	protected static void Restart()
	{
		GameStart.Quit();
		Boot();
	}

	protected static string Run(string commands)
	{
		string output = string.Empty;
		foreach (string line in commands.Split('\n')) {
			if (line.Trim().Length > 0) {
				output += GameStart.Run(line) + "\n";
			}
		}
		return output;
	}

	// Opens stage n from the map (making it playable first) and waits out the opening camera move.
	protected static void EnterStage(int stage)
	{
		StageSaveData data = Singleton<LevelManager>.Instance.getStageScoreData(stage);
		data.playable = true;
		Singleton<LevelManager>.Instance.setStageScoreData(stage, data);
		Run("event STAGESELECT_SCENE/STAGE_BUTTON " + stage + "\nevent START_STAGE_WINDOW/PLAY_BUTTON\nwait 8");
	}

	// The ball in play, where a player sees it on the screen.
	protected static string BallOnScreen()
	{
		Vector3 at = Camera.main.WorldToScreenPoint(GameObject.FindGameObjectWithTag("Player").transform.position);
		return (int)at.x + " " + (int)at.y;
	}

	// What the program prints while the commands run.
	protected static string Printed(string commands)
	{
		System.IO.TextWriter console = Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter();
		Console.SetOut(printed);
		try {
			Run(commands);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
