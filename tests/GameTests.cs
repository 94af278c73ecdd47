/*
 * Plays the console game end to end and checks either Show's text or objects found by name. Clicks
 * are pixel points of texts placed by viewport fraction, so 400 360 and 400 300 pick Level 1 and
 * Level 2, and 320 180 and 480 180 pick Retry and Menu. Timing comes from the wait command's
 * rounding to frames at 60 a second, and a few tests step single frames with Host.Frame. All game
 * state is static, so each test depends on the constructor's restart and on xUnit running one
 * class's tests one at a time.
 */
using UnityEngine;
using Xunit;

// Each test starts the example as a new user would, at the menu with no saved values, and plays it
// with the example's commands through the stand-in's frame loop.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this restart runs before every test and resets
	/// time, frames and the scene.
	/// </summary>
	public GameTests() => Game.Start(null);

	static string Run(string command) => Game.Run(command);
	static Transform Place(string name) => GameObject.Find(name).transform;
	static float PlayerX => Place("Player").position.x;
	static Color Sprite(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color;
	static bool MusicPlays(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;

	/// <summary>
	/// This checks the exact x after the steps. For example, seven level-one lefts from 0 at 2.5 a
	/// step would reach -17.5, so the expected -15 means the player stops at the edge.
	/// </summary>
	static void Moves(string command, int times, float x)
	{
		for (int i = 0; i < times; i++) Run(command);
		Assert.Equal(x, PlayerX);
	}

	// Band sums 0.1 and 0.2 in bands one and two; bin 0 and the last bin are outside every band.
	static void AssertBars(string source, bool even, float multiplier)
	{
		// GetSpectrumData copies this array into the script's buffer and zero-fills the rest.
		var spectrum = new float[1024];
		spectrum[0] = spectrum[1023] = 1;
		spectrum[1] = spectrum[31] = .05f;
		spectrum[32] = .2f;
		GameObject.Find(source).GetComponent<AudioSource>().spectrum = spectrum;
		// wait 0.02 rounds to one frame, so the bars are checked after a single Update has read
		// the spectrum.
		Run("wait 0.02");
		float[] sums = { .1f, .2f, 0, 0 };
		for (int i = 0; i < 4; i++)
		{
			Vector3 scale = Place("bar" + (i + 1)).localScale;
			// The expected height is the band sum times the multiplier plus 1; on the menu, band
			// two gives .2 times 10 plus 1, which is 3, and bands three and four stay 1. The width
			// equals the height for even bars and stays 1 otherwise.
			Assert.Equal(sums[i] * multiplier + 1, scale.y, 4);
			Assert.Equal(even ? scale.y : 1, scale.x, 4);
		}
	}

	[Fact]
	public void MenuLevelOneLoadsMainAndClicksBesideTheTextsDoNothing()
	{
		// GUIText.HitTest accepts points within text length times 5 pixels to each side and 10 up
		// or down. Level 1 has 7 characters, so x 360 and 440 are 40 off its centre and miss, y
		// 330 is 30 off, and 270 and 215 are 30 and 25 off Level 2 at 300 and Credits at 240.
		foreach (string beside in new[] { "360 360", "440 360", "400 330", "400 270", "400 215", "100 100" })
			Assert.StartsWith("scene menu\n", Run("click " + beside));
		Assert.StartsWith("scene main,", Run("click 400 360"));
	}

	[Fact]
	public void MenuLevelTwoIsLitAndLoadsLevelTwo()
	{
		Assert.True(GameObject.Find("Level 2").GetComponent<GUIText>().color == Color.white);
		Assert.StartsWith("scene Level2Main,", Run("click 400 300"));
	}

	[Fact]
	public void CreditsAndBackToTheMenu()
	{
		Assert.StartsWith("scene credits\n", Run("click 400 240"));
		Assert.StartsWith("scene menu\n", Run("click 400 180"));
	}

	[Fact]
	public void MenuBarsGrowTallerFromTheSpectrum() => AssertBars("MenuMusic", false, 10);

	[Fact]
	public void LevelOneKeysAndTapsStepBetweenTheEdges()
	{
		Run("click 400 360");
		Moves("key left", 7, -15);
		Moves("key right", 13, 15);
		// Low taps in the left or right half step once, for example 15 to 12.5; a tap at 200 500
		// is high up and leaves the level-one player in place, unlike level two.
		Moves("click 200 100", 1, 12.5f);
		Moves("click 600 100", 1, 15);
		Moves("click 200 500", 1, 15);
	}

	[Fact]
	public void LevelOneButtonsStepTeleportAndPause()
	{
		Run("click 400 360");
		Moves("button left", 1, -2.5f);
		Moves("button right", 1, 0);
		// With teleport on, steps are 5, so three rights from 0 reach 15 and one left gives 10;
		// after it is turned off, a right from 10 gives 12.5.
		Run("button teleport");
		Assert.True(GameObject.Find("TeleportButton").GetComponent<GUIText>().color == Color.red);
		Moves("button right", 3, 15);
		Moves("button left", 1, 10);
		Run("button teleport");
		Assert.False(GameObject.Find("TeleportButton").GetComponent<GUIText>().color == Color.red);
		Moves("button right", 1, 12.5f);
		Assert.StartsWith("scene Level1Pause\n", Run("button pause"));
	}

	[Fact]
	public void LevelOneScrollsAtEightThenTenFrom22SecondsIntoTheLevelHoweverLongTheMenuWaited()
	{
		// Waiting 23 seconds on the menu makes Time.time large when the level starts, so the
		// change at 22 seconds has to count from the level's own start.
		Run("wait 23");
		Run("click 400 360");
		Run("key right");
		foreach (var (wait, speed) in new[] { (0f, 8), (22f, 10) })
		{
			Run("wait " + wait);
			float enemy = Place("enemy").position.y, finish = Place("Finish").position.y;
			// Half a second is 30 frames, so a scroll of 8 a second lowers both objects by 4, and
			// a scroll of 10 lowers them by 5.
			Run("wait 0.5");
			Assert.Equal(enemy - speed / 2f, Place("enemy").position.y, 3);
			Assert.Equal(finish - speed / 2f, Place("Finish").position.y, 3);
		}
	}

	[Fact]
	public void LevelOneDeathStopsTheLevelAndShowsTheScore()
	{
		Run("click 400 360");
		// No key is pressed, so the player stays at x 0 under the first enemy at (0, 10); by 2.5
		// seconds the level has stopped and the enemy no longer moves.
		Run("wait 2.5");
		float enemy = Place("enemy").position.y;
		Run("wait 0.1");
		Assert.Equal(enemy, Place("enemy").position.y);
		Assert.False(MusicPlays("MainCamera"));
		Assert.InRange(Sprite("Player").a, 0.1f, 0.7f);
		string shown = Run("wait 1");
		Assert.StartsWith("scene Level1Pause\n", shown);
		Assert.Contains("\"Score: 3.4s\"", shown);
		Assert.Contains("\"Highscore: 3.4s\"", shown);
		// On the first death the attempt count shows as 1.
		Assert.Contains("\"1\"", shown);
		Assert.StartsWith("scene main,", Run("click 320 180"));
		Run("button pause");
		Assert.StartsWith("scene menu\n", Run("click 480 180"));
	}

	[Fact]
	public void LevelOneWinShowsTheFinishTextThenTheScore()
	{
		Run("click 400 360");
		Run("key right");
		// key right puts the player at x 2.5, clear of enemies at x 0, -5 and 7.5, so the run
		// lasts until the 32-wide finish at y 200 arrives between 24.8 and 25.3 seconds.
		Assert.DoesNotContain("Level complete!", Run("wait 24.8"));
		Assert.Contains("Level complete!", Run("wait 0.5"));
		Assert.False(MusicPlays("MainCamera"));
		Assert.True(MusicPlays("Player"));
		Assert.StartsWith("scene main,", Run("wait 1.7"));
		Assert.Contains("\"Score: 27.1s\"", Run("wait 0.2"));
	}

	[Fact]
	public void LevelOneHighScoreKeepsTheLongestRun()
	{
		Run("click 400 360");
		Assert.Contains("\"Highscore: 3.4s\"", Run("wait 3.6"));
		Run("click 320 180");
		Run("key right");
		// Retry starts a new attempt in the same run, so the longer 27.1 replaces the saved
		// highscore, and a later 3.4 leaves it unchanged.
		Assert.Contains("\"Highscore: 27.1s\"", Run("wait 27.3"));
		Run("click 320 180");
		string shown = Run("wait 3.6");
		Assert.Contains("\"Score: 3.4s\"", shown);
		Assert.Contains("\"Highscore: 27.1s\"", shown);
	}

	[Fact]
	public void TutorialHintsGlowFromTwoAndSixPointTwoSeconds()
	{
		Run("click 400 360");
		Run("key right");
		Assert.DoesNotContain("Tap left", Run("wait 1.85"));
		Assert.Contains("Tap left", Run("wait 0.2"));
		Assert.DoesNotContain("Tap right", Run("wait 4"));
		Assert.Contains("Tap right", Run("wait 0.2"));
	}

	[Fact]
	public void BackgroundElementComesBackAtTheTopInItsColumn()
	{
		Run("click 400 360");
		Run("key right");
		Transform element = Place("BackgroundElement");
		float lowest = element.position.y;
		// Frames are stepped until y first rises, which is the frame after the element jumps back;
		// the loop is capped at 400 frames.
		for (int i = 0; i < 400 && element.position.y <= lowest; i++)
		{
			lowest = element.position.y;
			Host.Frame();
		}
		Assert.InRange(lowest, -14, -13);
		// After the jump, the element is one frame's fall below 12, 4 times Host.Step, and still
		// in column x 12.
		Assert.Equal(12 - 4 * Host.Step, element.position.y, 3);
		Assert.Equal(12, element.position.x);
	}

	[Fact]
	public void ColourLerperFadesThroughItsSixColoursInOrder()
	{
		Run("click 400 360");
		Run("key right");
		var lerper = GameObject.Find("ColourSprite").GetComponent<colorLerper>();
		Color[] colours = { lerper.color1, lerper.color2, lerper.color3, lerper.color4, lerper.color5, lerper.color6 };
		var reached = new List<int>();
		for (int frame = 0; frame < 620; frame++)
		{
			Host.Frame();
			// FindIndex gives -1 when nothing matches, so i is 0 between colours and 1 to 6 while
			// the sprite equals one; reached records each colour once for each stay.
			int i = Array.FindIndex(colours, c => c == lerper.GetComponent<SpriteRenderer>().color) + 1;
			if (i > 0 && (reached.Count == 0 || reached[^1] != i)) reached.Add(i);
		}
		// Over 620 frames, a little over ten seconds, the fades must reach colours two to six in
		// order and then colour one.
		Assert.Equal(new[] { 2, 3, 4, 5, 6, 1 }, reached);
	}

	[Fact]
	public void GameAndPauseBarsGrowEvenlyFromTheSpectrum()
	{
		Run("click 400 360");
		AssertBars("Visualizer", true, 1);
		Run("button pause");
		AssertBars("PauseMusic", true, 5);
	}

	[Fact]
	public void BeatTesterPrintsTheTimeAndTheHeldKey()
	{
		Run("click 400 360");
		var output = new StringWriter();
		Console.SetOut(output);
		// The level loaded on frame 1, so these commands run on frames 2 and 3; the test expects
		// each time followed by the held direction, Left and then Right.
		Run("key down left");
		Run("key down right");
		// Console output goes back to the real standard output, so later writes do not land in the
		// captured writer.
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal($"{2 * Host.Step}\nLeft\n{3 * Host.Step}\nRight\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void LevelTwoKeysTapsAndButtonsMoveThePlayer()
	{
		Run("click 400 300");
		Moves("key left", 7, -15);
		Moves("key right", 13, 15);
		Moves("click 200 500", 1, 12.5f);
		Moves("click 600 500", 1, 15);
		Moves("button left", 1, 12.5f);
		Run("button teleport");
		// With teleport on, the expected left step is 5, from 12.5 to 7.5; after teleport is
		// turned off it is 2.5 again, from 12.5 to 10.
		Moves("button left", 1, 7.5f);
		Moves("button right", 2, 12.5f);
		Run("button teleport");
		Moves("button left", 1, 10);
	}

	[Fact]
	public void LevelTwoScrollsSpecialEnemiesAndFadesTheColours()
	{
		Run("click 400 300");
		Run("key right");
		float enemy = Place("enemy").position.y;
		Transform down = Place("enemySpecialDown"), up = Place("enemySpecialUp");
		for (int i = 0; i < 90; i++)
		{
			float d = down.position.y, u = up.position.y;
			Host.Frame();
			// The expected one-frame step depends on the previous y: the down enemy falls at 20 a
			// second above 12, at 5 from 12 down to 8, and at 40 at or below 8. The up enemy
			// mirrors this below zero.
			Assert.Equal((d <= 8 ? -40 : d <= 12 ? -5 : -20) * Host.Step, down.position.y - d, 3);
			Assert.Equal((u >= -8 ? 40 : u >= -12 ? 5 : 20) * Host.Step, up.position.y - u, 3);
		}
		// 90 frames is 1.5 seconds, so the plain enemy falls 30 at 20 a second.
		Assert.Equal(enemy - 30, Place("enemy").position.y, 2);
		Assert.True(down.position.y < 8 && up.position.y > -8);

		var camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		// The background's red and the side sprites' green and blue move in opposite directions.
		// The background is still white at 13.9 s, black by 15.1 s, and white again between 27.8 s
		// and 28.9 s.
		foreach (var (since, background) in new[] { (13.9f, 1f), (14.5f, .5f), (15.1f, 0f), (27.8f, 0f), (28.34f, .5f), (28.9f, 1f) })
		{
			// Each wait lands about one frame past since, after the wait command rounds it to
			// whole frames.
			Run($"wait {since + Host.Step - Time.time}");
			Assert.Equal(background, camera.backgroundColor.r, 1);
			Assert.Equal(1 - background, Sprite("VisualizerLeft").g, 1);
			Assert.Equal(1 - background, Sprite("VisualizerRight").b, 1);
		}
	}

	[Fact]
	public void LevelTwoDeathStopsTheLevelAndShowsTheScore()
	{
		Run("click 400 300");
		Run("wait 1.5");
		float enemy = Place("enemy").position.y;
		Run("wait 0.1");
		Assert.Equal(enemy, Place("enemy").position.y);
		Assert.False(MusicPlays("Main Camera"));
		Assert.InRange(Sprite("Player").a, 0.1f, 0.9f);
		string shown = Run("wait 1.4");
		// Level two's pause texts show bare times. Score at .7 and Highscore at .6 print at 400
		// 420 and 400 360, and the attempt count follows.
		Assert.StartsWith("scene Level2Pause\n  \"2.4s\" at 400 420\n  \"2.4s\" at 400 360\n  \"1\"", shown);
		Assert.StartsWith("scene Level2Main,", Run("click 320 180"));
		Run("wait 3");
		Assert.StartsWith("scene menu\n", Run("click 480 180"));
	}

	[Fact]
	public void LevelTwoWinEndsTheLevelAndShowsTheScore()
	{
		Run("click 400 300");
		Run("key right");
		Run("wait 30.5");
		Assert.False(MusicPlays("Main Camera"));
		Assert.True(MusicPlays("Player"));
		float enemy = Place("enemy").position.y;
		// 1.7 seconds after the win, the level is still shown with the scroll stopped; the pause
		// scene with 30.3 s appears 0.3 seconds later.
		Assert.StartsWith("scene Level2Main,", Run("wait 1.7"));
		Assert.Equal(enemy, Place("enemy").position.y);
		Assert.StartsWith("scene Level2Pause\n  \"30.3s\"", Run("wait 0.3"));
	}

	[Fact]
	public void LevelTwoHighScoreKeepsTheLongestRun()
	{
		Run("click 400 300");
		Assert.Contains("\"2.4s\" at 400 360", Run("wait 3"));
		Run("click 320 180");
		Run("key right");
		Assert.Contains("\"30.3s\" at 400 360", Run("wait 32.5"));
		Run("click 320 180");
		// The longer 30.3 s run keeps the highscore, while the later attempt's own score shows 2.4
		// s.
		Assert.StartsWith("scene Level2Pause\n  \"2.4s\" at 400 420\n  \"30.3s\" at 400 360", Run("wait 3"));
	}
}
