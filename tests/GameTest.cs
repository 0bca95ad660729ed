using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's host on a data folder of the test's own, with the console captured, and
/// runs its commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	protected Host host;
	readonly StringWriter console = new StringWriter();
	readonly TextWriter stdout = Console.Out;

	protected GameTest()
	{
		Console.SetOut(console);
		Directory.CreateDirectory(data);
	}

	protected void Start(string statementLink = null, string nounLink = null)
	{
		host = new Host(data, statementLink, nounLink);
	}

	/// <summary>What the game and the stand-ins printed so far.</summary>
	protected string Log { get { return console.ToString(); } }

	/// <summary>Runs the commands and returns the screen after the last.</summary>
	protected string Run(params string[] commands)
	{
		if (host == null)
		{
			Start();
		}
		string screen = null;
		foreach (string c in commands)
		{
			screen = host.Run(c);
		}
		return screen;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Host.Find(name, false).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		GameObject go = Host.Find(name, false);
		return go != null && go.activeInHierarchy;
	}

	protected static float Score { get { return GameManager.Instance.scoreDisplay.curScore; } }

	protected void StartRun()
	{
		Run("scene Game", "tap Tap To Start", "wait 1");
	}

	/// <summary>Puts one of the scene's ground obstacles where the player is.</summary>
	protected void HitObstacle()
	{
		GameObject rock = (GameObject)UnityEngine.Object.Instantiate(Get<ObstacleSpawner>("Obstacle Spawner").allSections[0].obstacles[0]);
		rock.transform.position = Host.Find("Player", true).transform.position;
		Run("wait 2");
	}

	/// <summary>
	/// Fills each blank left in the Damage Control statement with a noun of the open grid whose
	/// button stands on the screen once, so that the tap lands on the grid and not on a filled
	/// blank; returns the screen.
	/// </summary>
	protected string FillStatement()
	{
		string screen = Run("wait 1");
		while (screen.Contains("gui button " + Get<DrawStatement>("Statement Maker").defaultBlankString + "\n"))
		{
			string grid = Run("tap _______");
			screen = Run("tap " + Array.Find(Get<DrawNouns>("Statement Maker").nouns, noun => grid.Split("gui button " + noun + "\n").Length == 2));
		}
		return screen;
	}

	/// <summary>Runs frames until the condition holds, giving background downloads time.</summary>
	protected void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 200 && !condition(); i++)
		{
			Run("wait 1");
			System.Threading.Thread.Sleep(10);
		}
		Assert.True(condition());
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		Directory.Delete(data, true);
	}
}
