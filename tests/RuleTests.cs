/*
 * Tests game rules through the shared GameTest helpers. Each test starts the game, sometimes
 * pointing the statement and noun lists at file or HTTP sources, then drives it with scripted
 * commands through Run and checks component fields or the screen text Run returns. Downloads
 * finish in the background, so tests poll with WaitFor until the saved list in the data folder
 * matches before relying on it. The last test drives the state machine directly, with a Step state
 * that writes each call into a shared log.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ThePlayerStopsAtTheCeilingAndLandsOnTheGround()
	{
		StartRun();
		PlayerMovement player = Get<PlayerMovement>("Player");
		// After holding, the player must sit exactly at CeilingHeight, so the climb is clamped
		// rather than overshooting it.
		Run("hold 90");
		Assert.Equal(player.CeilingHeight, player.transform.position.y);
		Assert.Equal(MovementState.FLYING, player.curState);

		Run("wait 90");
		Assert.Equal(player.GroundHeight, player.transform.position.y);
		Assert.Equal(MovementState.RUNNING, player.curState);
		Assert.True(player.grounded);
	}

	[Fact]
	public void ALowerScoreLeavesTheBest()
	{
		Start();
		// The best score is stored before the run, so the lost run's lower score is compared
		// against 500 and must leave it unchanged.
		PlayerPrefs.SetInt("highscore", 500);
		StartRun();
		HitObstacle();
		Assert.Equal(500, PlayerPrefs.GetInt("highscore", 0));
		Assert.Contains("text Best: 500\n", Run("key Escape"));
	}

	[Fact]
	public void DownloadedListsSkipBlankLinesAndAnEmptyOrFailedDownloadFallsBackToTheBundledList()
	{
		string statements = Path.Combine(data, "downloaded statements");
		// The blank line and the whitespace-only line sit between the two statements, so the
		// expected list of two proves both kinds are dropped; the noun source holds only
		// whitespace, which must count as empty.
		File.WriteAllText(statements, "Un meets a #BLANK\n\n   \nUn finds a #BLANK\n");
		string empty = Path.Combine(data, "empty");
		File.WriteAllText(empty, "  \n");
		Start("file://" + statements, "file://" + empty);

		// The saved list is expected to equal the bundled file with its surrounding whitespace
		// trimmed.
		string bundled = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", "nouns.txt")).Trim();
		WaitFor(() => File.ReadAllText(Path.Combine(data, "statements.txt")).StartsWith("Un meets"));
		WaitFor(() => File.ReadAllText(Path.Combine(data, "nouns.txt")) == bundled);

		Run("scene DamageControl", "wait 1");
		Assert.Equal(new List<string> { "Un meets a #BLANK", "Un finds a #BLANK" }, Get<AllMyths>("All Myths").statements);

		// A link that answers with an error page.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string site = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add(site);
			server.Start();
			// Only the first request is answered, with a 404 and an HTML body, and that body must
			// not be saved as the statement list.
			server.GetContextAsync().ContinueWith(request =>
			{
				request.Result.Response.StatusCode = 404;
				request.Result.Response.OutputStream.Write(Encoding.UTF8.GetBytes("<html>Not Found</html>"));
				request.Result.Response.Close();
			});
			Start(site + "statements.txt", null);
			string bundledStatements = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", "statements.txt")).Trim();
			WaitFor(() => File.ReadAllText(Path.Combine(data, "statements.txt")) == bundledStatements);
		}
	}

	[Fact]
	public async Task AShortNounListStillFillsEachSetAndAnEmptyOneSaysSo()
	{
		string three = Path.Combine(data, "three nouns");
		File.WriteAllText(three, "tiger\nrocket\npiano\n");
		Start(null, "file://" + three);
		// The saved copy drops the source's trailing newline.
		WaitFor(() => File.ReadAllText(Path.Combine(data, "nouns.txt")) == "tiger\nrocket\npiano");

		// Run apart, so that a draw that never ends fails the test.
		Task<string> blank = Task.Run(() => Run("scene DamageControl", "key Escape", "tap _______"));
		// WhenAny returns whichever task finishes first, so a draw that outlasts the ten-second
		// delay fails Assert.Same instead of hanging the test.
		Assert.Same(blank, await Task.WhenAny(blank, Task.Delay(10000)));
		string[] nouns = Get<DrawNouns>("Statement Maker").nouns;
		// Four nouns come from a list of three, so repeats must be allowed; the distinct, sorted
		// set proves that all three appear and nothing else does.
		Assert.Equal(4, nouns.Length);
		Assert.Equal(new string[] { "piano", "rocket", "tiger" }, nouns.Distinct().OrderBy(n => n));

		// Emptying the saved list after the download must produce the error button instead of a
		// draw.
		File.WriteAllText(Path.Combine(data, "nouns.txt"), "");
		Assert.Contains("gui button No noun strings...someone fucked up.\n", Run("scene DamageControl", "key Escape", "tap _______"));
	}

	[Fact]
	public void TheMythIsInvalidWhileAnyBlankHoldsThePlaceholder()
	{
		string statements = Path.Combine(data, "downloaded statements");
		File.WriteAllText(statements, "#BLANK meets #BLANK");
		Start("file://" + statements, null);
		WaitFor(() => File.ReadAllText(Path.Combine(data, "statements.txt")).StartsWith("#BLANK"));

		Run("scene DamageControl", "key Escape", "tap _______");
		// Tapping one drawn noun still leaves a #BLANK in the statement, so the myth stays invalid
		// and sharing stays hidden.
		string screen = Run("tap " + Get<DrawNouns>("Statement Maker").nouns[0]);
		Assert.Contains("text Error\n", screen);
		Assert.Contains("text Invalid Myth! Tap the blanks to generate your myth!\n", screen);
		Assert.DoesNotContain("button Share on Facebook", screen);

		screen = FillStatement();
		Assert.Contains("text Send All\n", screen);
		Assert.Contains("text Ensure the world of your greatness\n", screen);
		Assert.Contains("button Share on Facebook", screen);
	}

	[Fact]
	public void ObstaclesStartAfterTimeToStartAndComeOneASecondOnceTheRampEnds()
	{
		Run("scene Game", "wait 1");
		ObstacleSpawner spawner = Get<ObstacleSpawner>("Obstacle Spawner");
		// Only obstacles in the air, which a player on the ground never hits.
		spawner.allSections = new Section[] { spawner.allSections[1] };
		Run("tap Tap To Start");
		int count = Obstacle.obstacleCount;
		// Waits of 148 and then 2 bracket the first spawn: none has appeared by the first check,
		// and exactly one by the second.
		Run("wait 148");
		Assert.Equal(count, Obstacle.obstacleCount);
		Run("wait 2");
		Assert.Equal(count + 1, Obstacle.obstacleCount);

		// Once the ramp has ended, the next 90 steps must add exactly three obstacles.
		Run("wait 750");
		count = Obstacle.obstacleCount;
		Run("wait 90");
		Assert.Equal(count + 3, Obstacle.obstacleCount);
	}

	/// <summary>
	/// Step records every enter, run and exit call, so the order of transitions can be read back
	/// from the log.
	/// </summary>
	class Step : FSMState<List<string>>
	{
		readonly string name;

		public Step(string name)
		{
			this.name = name;
		}

		public override void Enter(List<string> log) { log.Add("enter " + name); }
		public override void Execute(List<string> log) { log.Add("run " + name); }
		public override void OnGUI(List<string> log) { }
		public override void Exit(List<string> log) { log.Add("exit " + name); }
	}

	[Fact]
	public void TheStateMachineRevertsToThePreviousStateOnlyOnceThereIsOne()
	{
		List<string> log = new List<string>();
		FiniteStateMachine<List<string>> fsm = new FiniteStateMachine<List<string>>();
		fsm.Configure(log, new Step("a"));
		// With no previous state yet, reverting must do nothing, so a stays current and runs.
		fsm.RevertToPreviousState();
		fsm.Update();
		fsm.ChangeState(new Step("b"));
		// Reverting exits b and re-enters a; b never logs a run because no Update happens while it
		// is current.
		fsm.RevertToPreviousState();
		fsm.Update();
		Assert.Equal(new List<string> { "enter a", "run a", "exit a", "enter b", "exit b", "enter a", "run a" }, log);
	}
}
