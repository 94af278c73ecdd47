using UnityEngine;
using Xunit;

// Each test starts the example as a new user would, at the menu with no saved values, and plays it
// with the example's commands through the stand-in's frame loop.
public class GameTests
{
	public GameTests() => Game.Start(null);

	static string Run(string command) => Game.Run(command);
	static Transform Place(string name) => GameObject.Find(name).transform;
	static float PlayerX => Place("Player").position.x;
	static bool MusicPlays(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;

	static void Moves(string command, int times, float x)
	{
		for (int i = 0; i < times; i++) Run(command);
		Assert.Equal(x, PlayerX);
	}

	// Band sums 0.1 and 0.2 in bands one and two; bin 0 and the last bin are outside every band.
	static void AssertBars(string source, bool even, float multiplier)
	{
		var spectrum = new float[1024];
		spectrum[0] = spectrum[1023] = 1;
		spectrum[1] = spectrum[31] = .05f;
		spectrum[32] = .2f;
		GameObject.Find(source).GetComponent<AudioSource>().spectrum = spectrum;
		Run("wait 0.02");
		float[] sums = { .1f, .2f, 0, 0 };
		for (int i = 0; i < 4; i++)
		{
			Vector3 scale = Place("bar" + (i + 1)).localScale;
			Assert.Equal(sums[i] * multiplier + 1, scale.y, 4);
			Assert.Equal(even ? scale.y : 1, scale.x, 4);
		}
	}

	[Fact]
	public void MenuLevelOneLoadsMainAndClicksBesideTheTextsDoNothing()
	{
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
}
