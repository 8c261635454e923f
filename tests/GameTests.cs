// One test for each thing the game does, each played from the splash screen through the example's typed
// commands, then the rules that they rest on. The engine's state is shared, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Each throw is a swipe followed by a seven-second wait so that the throw settles before the
	/// next command. A horizontal offset of 0 scores and 150 misses, as the arcade test asserts.
	/// Each constant holds a newline, so it expands into two commands when Play joins them.
	/// </summary>
	const string Straight = "swipe 0 300\nwait 7", Wide = "swipe 150 300\nwait 7";

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// </summary>
	public GameTests () {
		Engine.Reset ();
	}

	// Waits for the menu, then plays the commands; returns what was printed.
	static string Play (params string[] commands) {
		// Console output is captured while the run lasts. The finally block restores the real
		// writer even when Run throws, so later tests do not print into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Program.Run (new StringReader ("wait 3\n" + string.Join ("\n", commands)));
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static int Count (string output, string text) {
		// Splitting on the text gives one more piece than there are matches. For example, "aXbX"
		// split on "X" gives three pieces, so the count is 2.
		return output.Split (text).Length - 1;
	}

	static Transform Find (string name) {
		// GameObject.Find returns null for a missing name, so a missing object fails the test with
		// a null reference rather than with an assertion.
		return GameObject.Find (name).transform;
	}

	[Fact]
	public void SplashFadesSignsInAndLoadsTheMenu () {
		string output = Play ("show");
		Assert.Contains ("PlayGameServices sign-in", output);
		Assert.Contains ("level Menu", output);
	}

	[Theory]
	[InlineData ("Training", "Training", GameMgr.GamePlay.Training)]
	[InlineData ("Arcade", "Arcade", GameMgr.GamePlay.Arcade)]
	[InlineData ("SuddenDeath", "SuddenDeath", GameMgr.GamePlay.SuddenDeath)]
	[InlineData ("TimeLimit", "TimeLimit", GameMgr.GamePlay.TimeLimit)]
	[InlineData ("Records", "Records", GameMgr.GamePlay.None)]
	[InlineData ("Links", "Links", GameMgr.GamePlay.None)]
	[InlineData ("Poussee", "melee", GameMgr.GamePlay.Poussee)]
	public void MenuButtonStoresItsModeAndLoadsItsScene (string button, string level, GameMgr.GamePlay mode) {
		// The Poussee button loads the scene named "melee", so the button name and the level name
		// differ only in that row.
		Play ("tap " + button);
		Assert.Equal (level, Application.loadedLevelName);
		// The mode is static: a manager that has not started yet reads it.
		Assert.Equal (mode, new GameObject ("Probe").AddComponent<GameMgr> ().GetCurrentGamePlay ());
	}

	[Fact]
	public void EscapeQuitsFromTheMenu () {
		// Neither the Escape key nor the later show prints any "level" text.
		Assert.DoesNotContain ("level", Play ("key Escape", "show"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SwipeUpLaunchesTheBallAndTheShadowFollows () {
		// The one-second wait after the tap comes before the swipe, and half a second after the
		// swipe the ball is still in the air.
		Play ("tap Training", "wait 1", "swipe 0 300", "wait 0.5");
		Transform ball = Find ("Ball(Clone)"), shadow = Find ("Shadow(Clone)");
		Assert.True (ball.position.y > 3 && ball.position.z > 3);
		Assert.Equal (ball.position.x, shadow.position.x);
		Assert.Equal (ball.position.z, shadow.position.z);
	}

	[Fact]
	public void ShortSwipeLeavesTheBall () {
		Play ("tap Training", "wait 1", "swipe 0 60", "wait 1");
		// A 60-pixel swipe is too short to launch, so the ball keeps its resting height of 0.5.
		Assert.Equal (0.5f, Find ("Ball(Clone)").position.y);
	}

	[Fact]
	public void LaunchForceFollowsTheStage () {
		// These are parallel arrays: the stage name loaded after the first throw picks the
		// expected force. Stage "2", for example, expects 1200 × deltaTime × √0.5. A stage outside
		// the list gives index -1, and the lookup throws.
		string[] stages = { "1", "2", "4", "5", "8" };
		float[] forces = { 1350, 1200, 1350, 1250, 1400 };
		Play ("tap Training", "wait 1", Straight, "swipe 0 300");
		float force = forces[Array.IndexOf (stages, Application.loadedLevelName)];
		Assert.Equal (force * Time.deltaTime * Math.Sqrt (0.5), GameObject.Find ("Ball(Clone)").GetComponent<Rigidbody> ().velocity.z, 2);
	}

	[Fact]
	public void StraightKickScoresWideOneMissesAndInArcadeAMissCostsABallADropGivesOneBack () {
		// The split is case-sensitive, so "Load Level:" lines do not cut it. Piece 0 is everything
		// before the first show. Across the shows, the miss leaves 4 balls with one back button,
		// and the next drop brings the count back to 5.
		string[] shows = Play ("tap Arcade", "wait 1", "swipe 150 300", "wait 2.5", "show", "wait 4.5", "show", "swipe 0 300", "wait 2.5", "show").Split ("level ");
		Assert.Contains ("BallMissed(Clone): MISSED", shows[1]);
		Assert.Contains ("GameMgr: 4 BALLS", shows[2]);
		Assert.Equal (1, Count (shows[2], "BackButton(Clone)"));
		Assert.Contains ("BallPass(Clone): DROP", shows[3]);
		Assert.Contains ("GameMgr: 5 BALLS", shows[3]);
	}

	[Fact]
	public void TrainingCountsNoBallsAndShowsThePercentage () {
		// One scored throw out of two gives 1 drop and 50%.
		string output = Play ("tap Training", "wait 1", Straight, Wide, "show");
		Assert.Contains ("DropHUD(Clone): 1 DROPS 50%", output);
		Assert.DoesNotContain ("BALLS", output);
	}

	[Fact]
	public void ArcadeEndsOnAMissWithNoBallLeft () {
		// Five misses empty the balls without ending the game. Only the sixth miss, with no ball
		// left, brings up the end screen.
		string output = Play ("tap Arcade", "wait 1", Wide, Wide, Wide, Wide, Wide, "show", Wide, "show");
		Assert.DoesNotContain ("EndScreen", output.Split ("level ")[1]);
		Assert.Contains ("EndScreen(Clone): 0 DROPS", output.Split ("level ")[2]);
	}

	[Fact]
	public void ArcadeAsksForAnInterstitialAfterEveryTenthThrow () {
		// After twenty scored throws, nine stage loads come before the first request. Two requests
		// appear in total, but only one interstitial is shown.
		string output = Play (new[] { "tap Arcade", "wait 1" }.Concat (Enumerable.Repeat (Straight, 20)).ToArray ());
		Assert.Equal (9, Count (output.Substring (0, output.IndexOf ("interstitial requested")), "Load Level"));
		Assert.Equal (2, Count (output, "interstitial requested"));
		Assert.Equal (1, Count (output, "interstitial shown"));
	}

	[Fact]
	public void SuddenDeathGivesNoBallBackAndEndsOnTheFirstMiss () {
		string output = Play ("tap SuddenDeath", "wait 1", Straight, "show", Wide, "show");
		Assert.Contains ("GameMgr: 0 BALLS", output);
		Assert.Contains ("EndScreen(Clone): 1 DROPS", output);
	}

	[Fact]
	public void TimeLimitCountsDownFromTheFirstKickAndEndsWhenTheBallLands () {
		// The two seconds of waiting before the kick leave the timer at 99, and the seven-second
		// wait after the kick brings it to 91. After 100 more seconds the timer has run out, yet
		// the end screen appears only once the next ball lands.
		string[] shows = Play ("tap TimeLimit", "wait 2", "show", Straight, "show", "wait 100", "show", Straight, "show").Split ("level ");
		Assert.Contains ("TimeHUD(Clone): 99", shows[1]);
		Assert.Contains ("TimeHUD(Clone): 91", shows[2]);
		Assert.DoesNotContain ("EndScreen", shows[3]);
		Assert.Contains ("EndScreen(Clone)", shows[4]);
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (5, 5)]
	public void EndScreenKeepsOnlyABeatenRecordAndATapGoesToTheMenu (int stored, int kept) {
		// With a stored record of 0, the one drop scored here becomes the new record. A stored
		// record of 5 is kept.
		PlayerPrefs.SetInt (TutoRecord.RECORD_SUDDEN_DEATH, stored);
		string output = Play ("tap SuddenDeath", "wait 1", Straight, Wide, "show", "tap EndScreen(Clone)", "wait 3");
		Assert.Contains ("RECORD " + kept + " DROPS", output);
		Assert.Equal (kept, PlayerPrefs.GetInt (TutoRecord.RECORD_SUDDEN_DEATH));
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("GameMgr"));
		Assert.Null (GameObject.Find ("DropHUD(Clone)"));
	}

	[Fact]
	public void BackButtonGoesToTheMenuOnceHoweverOftenItIsTapped () {
		// The back button is tapped twice, but only one menu load and one interstitial request
		// follow.
		string output = Play ("tap Records", "tap BackButton(Clone) 2", "wait 4");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, Count (output, "interstitial requested"));
	}

	[Fact]
	public void WindShowsItsStrengthAndSideAndPushesTheBall () {
		// On the first throw the wind's magnitude is 1 to 4. The ball's x position has the
		// opposite sign to the force, so their product is negative.
		Play ("tap Training", "wait 1", "swipe 0 300", "wait 1");
		Wind wind = GameObject.Find ("Wind(Clone)").GetComponent<Wind> ();
		int force = wind.GetWindForce ();
		Assert.InRange (Math.Abs (force), 1, 4);
		Assert.Equal ("" + Math.Abs (force), wind.guiText.text);
		Assert.Same (force < 0 ? wind.TextureRight : wind.TextureLeft, wind.guiTexture.texture);
		Assert.True (Find ("Ball(Clone)").position.x * force < 0);
	}

	[Fact]
	public void WindGrowsWithThrowsAndTheNextStageIsNeverTheCurrentOne () {
		// The text after each "Load Level:" up to the newline is taken as a stage name, with
		// Training prepended as the starting scene. In the indexed All, i counts from 0 over the
		// skipped list, so levels[i] is the stage just before. For [Training, 2, 5], "2" is
		// compared with Training and "5" with "2".
		string output = Play ("tap Training", "wait 1", Straight, Straight, Straight, Straight, Straight);
		Assert.InRange (Math.Abs (GameObject.Find ("Wind(Clone)").GetComponent<Wind> ().GetWindForce ()), 5, 14);
		string[] levels = output.Split ("Load Level:").Skip (1).Select (part => part.Split ('\n')[0]).Prepend ("Training").ToArray ();
		Assert.All (levels.Skip (1), (level, i) => Assert.NotEqual (levels[i], level));
	}

	[Theory]
	[InlineData (0, 11)]
	[InlineData (20, 20)]
	public void MeleeTapsAddForceAndTheEndKeepsOnlyABeatenRecord (int stored, int kept) {
		PlayerPrefs.SetInt (TutoRecord.RECORD_MELEE, stored);
		// Eleven taps give a force of 11. After the 31-second wait the end screen reports 11
		// kilos, and the stored record changes only when 11 beats it.
		string output = Play ("tap Poussee", "tap TapButton 11", "show", "wait 31", "show", "tap EndScreenMelee(Clone)", "wait 1");
		Assert.Contains ("Force: 11", output);
		Assert.Contains ("TapButton: [TapOn]", output);
		Assert.Contains ("EndScreenMelee(Clone): 11 KILOS", output);
		Assert.Equal (kept, PlayerPrefs.GetInt (TutoRecord.RECORD_MELEE));
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MeleeBackButtonGoesToTheMenu () {
		Assert.Contains ("AdMob banner removed", Play ("tap Poussee", "wait 1", "tap Back"));
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RecordsShowEachModesStoredRecord () {
		PlayerPrefs.SetInt (TutoRecord.RECORD_ARCADE, 3);
		PlayerPrefs.SetInt (TutoRecord.RECORD_MELEE, 7);
		string output = Play ("tap Records", "show");
		Assert.Contains ("RecordArcade: ARCADE 3 DROPS", output);
		// No sudden death record is set in this test, and the screen shows 0 for it.
		Assert.Contains ("RecordSuddenDeath: SUDDEN DEATH 0 DROPS", output);
		Assert.Contains ("RecordPoussee: MELEE 7 KILOS", output);
	}

	[Fact]
	public void LinkOpensItsAddress () {
		Assert.Contains ("OpenURL https://example.org/website", Play ("tap Links", "tap Website"));
	}

	[Fact]
	public void ScenePiecesMoveTurnGrowAndScale () {
		// Sixteen seconds on the menu are enough for the clouds to pass x 10, the logo to tilt,
		// and the Training button to reach a y scale of 0.075.
		Play ("wait 16");
		Assert.True (Find ("Clouds").position.x > 10);
		Assert.True (Math.Abs (Find ("Logo").rotation.z) > 0.1f);
		Assert.Equal (0.075f, Find ("Training").localScale.y, 3);
		// After twenty melee taps the player turns and sits at x 0.2.
		Play ("tap Poussee", "tap TapButton 20", "tap Training");
		Assert.True (Math.Abs (Find ("Player").rotation.z) > 0);
		Assert.Equal (0.2f, Find ("Player").position.x, 3);
	}
}
