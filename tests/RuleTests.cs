using System.Collections.Generic;
using System.IO;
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
		PlayerPrefs.SetInt("highscore", 500);
		StartRun();
		HitObstacle();
		Assert.Equal(500, PlayerPrefs.GetInt("highscore", 0));
		Assert.Contains("text Best: 500\n", Run("key Escape"));
	}

	[Fact]
	public void DownloadedListsSkipBlankLinesAndAnEmptyDownloadFallsBackToTheBundledList()
	{
		string statements = Path.Combine(data, "downloaded statements");
		File.WriteAllText(statements, "Un meets a #BLANK\n\n   \nUn finds a #BLANK\n");
		string empty = Path.Combine(data, "empty");
		File.WriteAllText(empty, "  \n");
		Start("file://" + statements, "file://" + empty);

		string bundled = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", "nouns.txt")).Trim();
		WaitFor(() => File.ReadAllText(Path.Combine(data, "statements.txt")).StartsWith("Un meets"));
		WaitFor(() => File.ReadAllText(Path.Combine(data, "nouns.txt")) == bundled);

		Run("scene DamageControl", "wait 1");
		Assert.Equal(new List<string> { "Un meets a #BLANK", "Un finds a #BLANK" }, Get<AllMyths>("All Myths").statements);
	}

	[Fact]
	public void TheMythIsInvalidWhileAnyBlankHoldsThePlaceholder()
	{
		string statements = Path.Combine(data, "downloaded statements");
		File.WriteAllText(statements, "#BLANK meets #BLANK");
		Start("file://" + statements, null);
		WaitFor(() => File.ReadAllText(Path.Combine(data, "statements.txt")).StartsWith("#BLANK"));

		Run("scene DamageControl", "key Escape", "tap _______");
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
		Run("wait 148");
		Assert.Equal(count, Obstacle.obstacleCount);
		Run("wait 2");
		Assert.Equal(count + 1, Obstacle.obstacleCount);

		Run("wait 750");
		count = Obstacle.obstacleCount;
		Run("wait 90");
		Assert.Equal(count + 3, Obstacle.obstacleCount);
	}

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
		fsm.RevertToPreviousState();
		fsm.Update();
		fsm.ChangeState(new Step("b"));
		fsm.RevertToPreviousState();
		fsm.Update();
		Assert.Equal(new List<string> { "enter a", "run a", "exit a", "enter b", "exit b", "enter a", "run a" }, log);
	}
}
