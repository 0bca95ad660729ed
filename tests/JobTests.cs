/*
 * Runs the example host's scenes through its text commands (scene, tap, hold, key, wait) and
 * checks what comes back: the recorded screen, the console log, saved preferences, files in the
 * data folder and the live components found by name. Each test starts on a data folder of its own
 * from GameTest, so preferences and results.txt begin empty unless the test writes them. Screens
 * are matched as text lines such as "gui button X\n", so the checks depend on the host printing
 * each recorded item on its own line. An ad comes up after a crash and on entering Damage Control,
 * and several tests press Escape to close it before going on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the example's scenes and commands.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void ATapStartsARunThatEndsOnAnObstacleWithTheScoreSaved()
	{
		// Five frames with no tap must leave the run unstarted; the starter tile's x is taken
		// first so that its drop later shows the world scrolling left.
		Run("scene Game", "wait 5");
		Assert.False(GameManager.Instance.started);
		GameObject tile = Host.Find("Starter Tile", true);
		float tileX = tile.transform.position.x;

		Run("tap Tap To Start");
		Assert.False(Active("Tap To Start"));
		string screen = Run("wait 90");
		Assert.True(Score > 0);
		// The score is drawn without its fraction, so the int cast matches the text.
		Assert.Contains("  text " + (int)Score + "\n", screen);
		Assert.True(tile.transform.position.x < tileX);

		HitObstacle();
		int score = (int)Score;
		// Escape closes the ad that follows the crash; best equals score because no game was saved
		// before.
		screen = Run("key Escape");
		Assert.True(Active("End Game Screen"));
		Assert.Contains("text Score: " + score + "\n", screen);
		Assert.Contains("text Best: " + score + "\n", screen);
		Assert.Equal(score, PlayerPrefs.GetInt("highscore", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("gamesPlayed", 0));
		// dcLock is read with 1 as its default, so 1 means Damage Control stays locked after a low
		// score.
		Assert.Equal(1, PlayerPrefs.GetInt("dcLock", 1));

		Run("tap Retry", "tap Tap To Start");
		// With the score set straight to the unlock threshold before the second crash, the best
		// must follow the score, two games must be counted and dcLock must drop to 0.
		GameManager.Instance.scoreDisplay.curScore = GameSettings.ScoreToUnlockDamageControl;
		HitObstacle();
		Assert.Equal((int)Score, PlayerPrefs.GetInt("highscore", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("gamesPlayed", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("dcLock", 1));
	}

	[Fact]
	public void AGuyAndAGirlInRangeAreShotOnceEach()
	{
		Run("scene Game", "tap Tap To Start", "wait 2");
		float before = Score;
		// The guy is spawned with a scale of his own, which must survive the spawn unchanged.
		VictimSpawner.SpawnVictim(VictimType.GUY, new Vector3(0, -3, 0), new Vector3(1.5f, 1.5f, 1));
		VictimSpawner.SpawnVictim(VictimType.GIRL, new Vector3(-5.3f, -3, 0), Vector3.one);
		Run("wait 10");

		Assert.Equal(2, Victim.AllVictims.Count);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1), Victim.AllVictims.Single(v => v.type == VictimType.GUY).transform.localScale);
		foreach (Victim v in Victim.AllVictims)
		{
			Assert.True(v.Dead);
			Assert.True(v.effects[0].activeSelf);
		}
		Assert.False(Victim.AllVictims.Single(v => v.type == VictimType.GUY).GetComponent<GuyMovement>().enabled);
		Assert.False(Victim.AllVictims.Single(v => v.type == VictimType.GIRL).GetComponent<GirlMovement>().enabled);
		// The two shots together must add 200, with one point of slack for the score the run gains
		// meanwhile.
		Assert.InRange(Score - before, 200, 201);
	}

	[Fact]
	public void ThePlayersAnimationFollowsTheMovementAndADeathEndsInCrying()
	{
		StartRun();
		// An animation may loop over fewer frames than it has sprites.
		Get<UnAnimator>("Player").runDeathAni.numFrames = 3;
		// The finger is held for twenty frames to lift off and fly, then ninety frames let the
		// player land and run again before the crash.
		Run("hold 20", "wait 90");
		HitObstacle();
		Run("wait 30");

		// Substring(30) drops the 30-character prefix "UnAnimator: Changing state to " and keeps
		// the state's name.
		List<string> states = Log.Split('\n').Where(l => l.StartsWith("UnAnimator: Changing state to ")).Select(l => l.Substring(30).Trim()).ToList();
		int at = 0;
		foreach (string expected in new string[] { "Idle", "Running", "LiftOff", "Flying", "Landing", "Running", "RunDeath", "Crying" })
		{
			// Each search starts where the last state was found, so the states must come in this
			// order with others allowed between, and the second Running must come after Landing.
			at = states.IndexOf(expected, at);
			Assert.True(at >= 0, expected + " missing from " + string.Join(", ", states));
		}
		Assert.StartsWith("un crying", Get<SpriteRenderer>("Player").sprite.name);

		// Flying straight from Idle, as when the finger is down on the run's first frame.
		Run("scene Game");
		Get<PlayerMovement>("Player").curState = MovementState.FLYING;
		Run("wait 30");
		Assert.StartsWith("un flying", Get<SpriteRenderer>("Player").sprite.name);
	}

	[Fact]
	public void EachPauseControlFreezesTheRunAndResumesIt()
	{
		StartRun();
		Run("wait 30");
		GameObject player = Host.Find("Player", true);
		// Each pair is a control that pauses and the one that resumes: the || button then O, then
		// Pause tapped twice.
		foreach (string[] control in new string[][] { new string[] { "||", "O" }, new string[] { "Pause", "Pause" } })
		{
			Run("tap " + control[0]);
			float score = Score;
			Vector3 position = player.transform.position;
			Run("wait 30");
			// While paused, thirty frames must change neither the score nor the player's height.
			Assert.Equal(score, Score);
			Assert.Equal(position.y, player.transform.position.y);

			Run("tap " + control[1], "wait 10");
			Assert.True(Score > score);
		}
	}

	[Fact]
	public void MuteIsSavedAndTheNextMenuStartsMuted()
	{
		// One tap must save muted=1, silence the listener and swap the Mute button for Unmute.
		string screen = Run("tap Mute");
		Assert.Equal(1, PlayerPrefs.GetInt("muted", 0));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button Unmute\n", screen);
		Assert.DoesNotContain("button Mute\n", screen);

		// A new host on the same data folder must read the saved flag and open the menu already
		// muted.
		Start();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Active("Unmute"));
		Assert.False(Active("Mute"));

		Run("tap Unmute");
		Assert.Equal(1, AudioListener.volume);
		// In the Game scene sound is switched through AudioListener.pause, not through volume.
		Run("scene Game", "tap Sound Off");
		Assert.True(AudioListener.pause);
		Run("tap Sound On");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void AStatementFromTheBundledListsIsFilledSentAndShown()
	{
		// The bundled lists are read from the test's output folder so that the statement and the
		// nouns picked can be checked against them.
		string[] bundledStatements = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "statements.txt"));
		string[] bundledNouns = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "nouns.txt"));
		// With the ad closed and no blank filled, the statement shows the invalid message.
		string screen = Run("scene DamageControl", "key Escape");
		Assert.Contains("text Invalid Myth! Tap the blanks to generate your myth!", screen);
		DrawStatement statement = Get<DrawStatement>("Statement Maker");
		Assert.Contains(string.Join(" ", statement.statementWords), bundledStatements);

		screen = Run("tap _______");
		string[] nouns = Get<DrawNouns>("Statement Maker").nouns;
		// The grid must offer four different nouns, each from the bundled list and each drawn as a
		// button.
		Assert.Equal(4, nouns.Distinct().Count());
		foreach (string noun in nouns)
		{
			Assert.Contains(noun, bundledNouns);
			Assert.Contains("gui button " + noun + "\n", screen);
		}
		// The third noun fills the first blank; FillStatement fills the rest until Send All is
		// drawn.
		Run("tap " + nouns[2]);
		Assert.Contains("text Send All", FillStatement());
		string made = statement.GetStatement();
		Assert.DoesNotContain("_______", made);

		Run("tap Send All");
		// Sending writes the statement as the only line of results.txt, and the next frame shows
		// it in a box.
		Assert.Equal(new string[] { made }, File.ReadAllLines(Path.Combine(data, "results.txt")));
		Assert.Contains("gui box " + made + "\n", Run("wait 1"));
	}

	[Fact]
	public void LegacyPagesThroughTheResultsWithWrap()
	{
		Start();
		// With no results.txt the scene shows the placeholder, and paging right on it must not
		// fail.
		Assert.Contains("gui box Play Damage Control mode to build Un's Legacy!", Run("scene Legacy", "tap Right"));

		File.WriteAllLines(Path.Combine(data, "results.txt"), new string[] { "first", "second", "third" });
		string screen = Run("scene Legacy");
		Assert.Contains("gui box first\n  gui box 1/3\n", screen);
		// Right goes from 1/3 to 2/3; two Lefts then wrap from 1/3 back to 3/3, and Right from 3/3
		// wraps to 1/3.
		Assert.Contains("gui box second\n  gui box 2/3\n", Run("tap Right"));
		Assert.Contains("gui box third\n  gui box 3/3\n", Run("tap Left", "tap Left"));
		Assert.Contains("gui box first\n  gui box 1/3\n", Run("tap Right"));
	}

	[Fact]
	public void TheScoreStatementAndResultAreSharedOnFacebookAndTwitter()
	{
		StartRun();
		HitObstacle();
		int score = (int)Score;
		// Escape closes the crash ad before the share buttons are tapped.
		Run("key Escape", "tap Share on Facebook", "tap Tweet");
		Assert.Contains("LoginCallback", Log);
		Assert.Contains("Facebook post: \"I scored " + score + " in #OhUn!\"", Log);
		// The tweet is form encoded: spaces become + and # becomes %23, while ! is kept.
		Assert.Contains("Opening URL: http://twitter.com/intent/tweet?text=I+scored+" + score + "+in+%23OhUn!&lang=en", Log);

		Run("scene DamageControl", "key Escape");
		FillStatement();
		string statement = Get<DrawStatement>("Statement Maker").GetStatement();
		Run("tap Share on Facebook");
		Assert.Contains("Facebook post: \"Did you know? " + statement + " #OhUn!\"", Log);

		// The ampersand, apostrophe and colon test the encoding: & becomes %26, ' becomes %27 and
		// : becomes %3A.
		File.WriteAllLines(Path.Combine(data, "results.txt"), new string[] { "Un & co" });
		Run("scene Legacy", "tap Share on Facebook", "tap Tweet");
		Assert.Contains("Facebook post: \"Un's legacy: Un & co #OhUn!\"", Log);
		Assert.Contains("?text=Un%27s+legacy%3A+Un+%26+co+%23OhUn!&lang=en", Log);
	}

	[Fact]
	public void CreditsLocksFollowTheirPreferencesAndShowWhy()
	{
		// With nothing saved, all three extras are locked.
		string screen = Run("scene Credits");
		Assert.Contains("button Damage Control (locked)", screen);
		Assert.Contains("button In a Nutshell (locked)", screen);
		Assert.Contains("button Top Score (locked)", screen);

		screen = Run("tap Damage Control");
		Assert.Contains("scene Credits", screen);
		Assert.Contains("text You must score 1000 to play Damage Control!", screen);
		// The lock message is still up 141 frames after the tap and gone by 151.
		Assert.Contains("Damage Control!", Run("wait 140"));
		Assert.DoesNotContain("Damage Control!", Run("wait 10"));
		// With no games played the message asks for all 30.
		Assert.Contains("text Play 30 more games to unlock Un in a Nutshell!", Run("tap In a Nutshell"));

		PlayerPrefs.SetInt("dcLock", 0);
		PlayerPrefs.SetInt("gamesPlayed", GameSettings.gamesToUnlockNutshell);
		PlayerPrefs.SetInt("highscore", 201);
		// Saved unlock values must show each extra without its lock mark.
		screen = Run("scene Credits");
		Assert.Contains("button Damage Control\n", screen);
		Assert.Contains("button In a Nutshell\n", screen);
		Assert.Contains("button Top Score\n", screen);

		PlayerPrefs.SetInt("highscore", 200);
		// After Relock the reloaded Credits shows Top Score locked at once and Damage Control
		// locked from the next frame.
		Assert.Contains("button Top Score (locked)", Run("tap Relock", "scene Credits"));
		Assert.Contains("button Damage Control (locked)", Run("wait 1"));
	}

	[Fact]
	public void AdsShowBlockButtonsAndCloseWithTheBackKey()
	{
		StartRun();
		HitObstacle();
		Assert.True(Chartboost.CBBinding.isImpressionVisible());
		// While the ad is up, a tap on Menu must not leave the Game scene.
		Assert.Contains("scene Game", Run("tap Menu"));

		Run("key Escape");
		Assert.False(Chartboost.CBBinding.isImpressionVisible());
		Assert.Contains("scene Menu", Run("tap Menu"));

		Run("scene DamageControl");
		Assert.True(Chartboost.CBBinding.isImpressionVisible());
		Run("tap _______");
		// The blank tapped under the ad opens no noun set.
		Assert.Equal(-1, Get<DrawStatement>("Statement Maker").curNounSet);
		// Exactly two ads were shown: after the crash and on entering Damage Control.
		Assert.Equal(2, Log.Split("Ad: showing").Length - 1);
	}

	[Fact]
	public void TheCutScenesRunOnTheirTimesAndLeadOn()
	{
		// The frames add up: shocked by 35, furious by 95, News still at 145, Damage Control by
		// 205.
		Run("scene News", "wait 35");
		Assert.Equal("Un shocked", Get<SpriteRenderer>("News").sprite.name);
		Run("wait 60");
		Assert.Equal("Un furious", Get<SpriteRenderer>("News").sprite.name);
		Assert.Contains("scene News", Run("wait 50"));
		Assert.Contains("scene DamageControl", Run("wait 60"));

		Run("key Escape", "scene Nutshell");
		// Twenty-nine taps leave the nutshell hidden; the thirtieth shows it, hides the peanut
		// scene and leaves thirty pops active, one a tap.
		for (int i = 1; i < 30; i++)
		{
			Run("tap Peanut");
		}
		Assert.False(Active("Un in a Nutshell"));
		Run("tap Peanut");
		Assert.True(Active("Un in a Nutshell"));
		Assert.False(Active("Peanut Scene"));
		Assert.Equal(30, EngineHost.Objects.Count(o => o.name == "Peanut Pop" && o.activeSelf));
		// The Nutshell scene lasts through 140 more frames and has moved to Credits within the
		// next 10.
		Assert.Contains("scene Nutshell", Run("wait 140"));
		Assert.Contains("scene Credits", Run("wait 10"));
	}

	[Fact]
	public void TransformSpritePlacesBySharesOfTheScreenOrOfAParent()
	{
		Run("wait 1");
		SpriteRenderer background = Get<SpriteRenderer>("Background");
		// The background must span the whole screen, with its position on the left and top edges.
		Assert.Equal(ScreenSize.Width, background.bounds.size.x, 3);
		Assert.Equal(ScreenSize.Height, background.bounds.size.y, 3);
		Assert.Equal(ScreenSize.Left, background.transform.position.x, 3);
		Assert.Equal(ScreenSize.Up, background.transform.position.y, 3);

		SpriteCollider play = Get<SpriteCollider>("Play");
		// A new object is laid out inside the Play button at half its width and a quarter of its
		// height, and with these shares it must sit on the button's position.
		GameObject badge = new GameObject("Badge");
		badge.AddComponent<SpriteRenderer>().sprite = new Sprite("badge", 2, 2);
		TransformSprite layout = badge.AddComponent<TransformSprite>();
		layout.parentSC = play;
		layout.width = 0.5f;
		layout.height = 0.25f;
		layout.xPos = 0.5f;
		layout.yPos = -0.5f;
		// A frame is run so the added components wake and lay the badge out.
		Run("wait 1");
		SpriteRenderer sr = badge.GetComponent<SpriteRenderer>();
		Assert.Equal(play.Width / 2, sr.bounds.size.x, 3);
		Assert.Equal(play.Height / 4, sr.bounds.size.y, 3);
		Assert.Equal(play.transform.position.x, sr.transform.position.x, 3);
		Assert.Equal(play.transform.position.y, sr.transform.position.y, 3);
	}
}
