// The engine's part for the console: the six scenes, built from the scripts with placeholder art and music, and the input loop.
using System.Text;
using UnityEngine;

/// <summary>
/// Console front end: Main feeds typed lines to Run, Run turns each into host input plus frames,
/// and Start registers the scene builders below in Host.Scenes before loading the menu.
/// </summary>
public static class Game
{
	// The current scene's on-screen buttons by name.
	public static Dictionary<string, Action> Buttons = new Dictionary<string, Action>();

	static void Main()
	{
		// Saved values come from playerprefs.txt here; the tests pass null instead, so nothing is
		// kept between them.
		Start("playerprefs.txt");
		Console.WriteLine(Show());
		string line;
		// The loop ends when standard input closes and ReadLine returns null; each line prints the
		// screen as it is after that command.
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	public static void Start(string prefsFile)
	{
		// Keys are the names Host.Load is given, so a scene change must use one of these six
		// strings exactly; an unknown name throws KeyNotFoundException in Host.Load.
		var scenes = new Dictionary<string, Action> { ["menu"] = Menu, ["credits"] = Credits, ["main"] = LevelOne,
			["Level1Pause"] = LevelOnePause, ["Level2Main"] = LevelTwo, ["Level2Pause"] = LevelTwoPause };
		// Each builder is wrapped so Buttons is emptied before the new scene adds its own; without
		// this, delegates bound to the old scene's components would stay pressable. Menu, credits
		// and both pause scenes add none, so a button command there answers no button.
		foreach (var (name, build) in scenes)
			Host.Scenes[name] = () => { Buttons.Clear(); build(); };
		// This must follow the registration loop, because Host.Load runs Scenes["menu"] at once.
		Host.Start("menu", prefsFile);
	}

	// Runs one command, then tells what the screen shows.
	public static string Run(string line)
	{
		// RemoveEmptyEntries allows extra spaces; a blank line gives no words, FirstOrDefault
		// yields null and the default case prints the help.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			// The press lasts one frame only, because Host.Frame clears mouseDown at its end, so
			// every click is exactly one frame of input.
			case "click": Host.Click(float.Parse(words[1]), float.Parse(words[2])); Host.Frame(); break;
			// Every word after key is pressed in the same frame, so key down left holds both down
			// and left.
			case "key": Host.Press(words[1..]); Host.Frame(); break;
			case "button":
				if (!Buttons.TryGetValue(words[1], out var press)) return "no button " + words[1];
				// The delegate runs outside any frame; the Frame after it lets Update and any
				// pending scene load act on what it changed.
				press(); Host.Frame(); break;
			case "wait":
				// Seconds become frames at 60 a second, rounded. For example, wait 0.02 is 1.2 and
				// so one frame, and wait 1.85 is 111 frames. Zero or a negative time runs no frame
				// but still reports the screen.
				for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--) Host.Frame();
				break;
			default: return "commands: click X Y | key left right down | button left right teleport pause | wait SECONDS";
		}
		return Show();
	}

	static string Show()
	{
		var s = new StringBuilder("scene " + Host.Scene);
		// The player part appears only in scenes that build an object named Player, which are the
		// two levels.
		GameObject player = GameObject.Find("Player");
		if (player != null) s.Append(", player x " + player.transform.position.x);
		// Texts with zero alpha are left out, so the hidden tutorial hints appear only once their
		// alpha is raised. Viewport fractions are scaled to pixels, so a text's printed point is
		// where a click must land, for example Level 1 at (.5, .6) prints as 400 360 in the tests.
		foreach (GUIText t in Host.Components<GUIText>().Where(t => t.color.a > 0))
			s.Append($"\n  \"{t.text}\" at {t.transform.position.x * Screen.width:0} {t.transform.position.y * Screen.height:0}");
		return s.ToString();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		// The constructor adds the object to the current scene's list, so building it is enough
		// for Find, Components and Frame to see it.
		var g = new GameObject(name, tag);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Text(string text, float x, float y, string name = null, string tag = "Untagged")
	{
		// The name defaults to the initial text, so tests can Find("Level 2"); scripts may later
		// change the text that Show prints, but the name stays the same.
		GameObject g = Obj(name ?? text, x, y, tag);
		g.AddComponent<GUIText>().text = text;
		return g;
	}

	static GameObject Music(GameObject g)
	{
		var source = g.AddComponent<AudioSource>();
		// The clip is blank and Play only marks the source as playing; its spectrum stays empty,
		// so visualizers read zeros until a test sets it.
		source.clip = new AudioClip();
		source.Play();
		return g;
	}

	static void Bars()
	{
		// Four bars at x -8, -4, 0 and 4 on row 9, named bar1 to bar4 and tagged Visualizer1 to
		// Visualizer4.
		for (int i = 1; i <= 4; i++) Obj("bar" + i, -12 + 4 * i, 9, "Visualizer" + i);
	}

	static void Menu()
	{
		Text("Level 1", .5f, .6f).AddComponent<Level1>();
		GameObject level2 = Text("Level 2", .5f, .5f);
		// Grey is only the colour before the scene's Start calls; a test finds this text white
		// right after loading with no saved values.
		level2.GetComponent<GUIText>().color = new Color(.5f, .5f, .5f, 1);
		level2.AddComponent<Level2>();
		level2.AddComponent<glowIfLevelActive>();
		Text("Credits", .5f, .4f).AddComponent<goToCreditScene>();
		// MenuMusic carries both the sound and the menu visualizer, so the bar test sets the
		// spectrum on this object.
		Music(Obj("MenuMusic")).AddComponent<MainMenuVisualizer>();
		Bars();
	}

	static void Credits()
	{
		Text("A two-level arcade game", .5f, .6f);
		Text("Back", .5f, .3f).AddComponent<mainmenu>();
	}

	static GameObject Player()
	{
		// The player sits at y -8 below the enemy column at x 0, and it has a default 1 by 1
		// collider.
		GameObject player = Obj("Player", 0, -8);
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Collider2D>();
		return player;
	}

	static void Solid(string tag, float x, float y, float width = 1)
	{
		// Name and tag are both the given tag, and width widens only the box's x size. The finish
		// is 32 wide, so it overlaps the player's 1-wide box whenever the x distance between their
		// centres is under 16.5.
		Obj(tag, x, y, tag).AddComponent<Collider2D>().size = new Vector2(width, 1);
	}

	static void LevelOne()
	{
		// This camera is named and tagged MainCamera so Camera.main, which looks up that tag,
		// finds it; level two names its camera Main Camera, and the tests find each camera by its
		// own name.
		GameObject cam = Music(Obj("MainCamera", 0, 0, "MainCamera"));
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraController>();
		Player().AddComponent<PlayerController>().Clips = new[] { new AudioClip() };
		Solid("enemy", 0, 10);
		Solid("enemy", -5, 25);
		Solid("enemy", 7.5f, 40);
		Solid("Finish", 0, 200, 32);
		Text("Level complete!", .5f, .5f, null, "FinishLevel");
		foreach (var (name, text, x) in new[] { ("leftTut", "Tap left", .25f), ("rightTut", "Tap right", .75f), ("teleTut", "Teleport", .5f) })
		{
			GameObject tut = Text(text, x, .3f, name);
			// Both the text and the texture start fully transparent, so Show leaves the hints out
			// until their alpha rises.
			tut.GetComponent<GUIText>().color = new Color(1, 1, 1, 0);
			tut.AddComponent<GUITexture>().color = new Color(1, 1, 1, 0);
			tut.AddComponent<glowGuide>();
		}
		// These are method groups bound to this scene's component instances; they stay valid only
		// until the next load empties Buttons.
		Buttons["left"] = Obj("LeftButton").AddComponent<movLeft>().buttonHit;
		Buttons["right"] = Obj("RightButton").AddComponent<MovRight>().buttonHit;
		// The object is named TeleportButton but shows the word Teleport at the bottom centre;
		// tests check that its colour is red while teleport is on.
		GameObject tele = Text("Teleport", .5f, .05f, "TeleportButton");
		Buttons["teleport"] = tele.AddComponent<teleport>().buttonHit;
		Buttons["pause"] = Obj("PauseButton").AddComponent<pauseGame>().buttonHit;
		GameObject bkg = Obj("BackgroundElement", 12, 5);
		bkg.AddComponent<Rigidbody2D>();
		bkg.AddComponent<bkgElemLoop>().elemVelocity = new Vector2(0, -4);
		GameObject sprite = Obj("ColourSprite", -12, 0);
		sprite.AddComponent<SpriteRenderer>();
		var lerper = sprite.AddComponent<colorLerper>();
		lerper.color1 = Color.red;
		lerper.color2 = new Color(1, .5f, 0, 1);
		lerper.color3 = new Color(1, 1, 0, 1);
		lerper.color4 = new Color(0, 1, 0, 1);
		lerper.color5 = new Color(0, 0, 1, 1);
		lerper.color6 = new Color(.5f, 0, 1, 1);
		Music(Obj("Visualizer")).AddComponent<Visiualizer>();
		Bars();
		Obj("BeatTester").AddComponent<beatTester>();
	}

	static void LevelOnePause()
	{
		Text("Score", .5f, .7f).AddComponent<currentScoreLevel1>();
		Text("Highscore", .5f, .6f).AddComponent<highScoreLevel1>();
		Text("Attempts", .5f, .5f).AddComponent<numTries>();
		Text("Retry", .4f, .3f).AddComponent<Level1>();
		Text("Menu", .6f, .3f).AddComponent<mainmenu>();
		// PauseMusic holds the pause visualizer; a test feeds its spectrum to check the bars.
		Music(Obj("PauseMusic")).AddComponent<PauseMenuVisualizer>();
		Bars();
	}

	static void LevelTwo()
	{
		GameObject cam = Music(Obj("Main Camera", 0, 0, "MainCamera"));
		cam.AddComponent<Camera>();
		// level2Controller takes the camera's place that CameraController has in level one.
		cam.AddComponent<level2Controller>();
		var player = Player().AddComponent<playerControllerLevel2>();
		player.Clips = new[] { new AudioClip() };
		Solid("enemy", 0, 20);
		Solid("enemy", -5, 60);
		Solid("enemy", 7.5f, 100);
		// The two special enemies start on opposite sides, one above at y 16 and one below at y
		// -16.
		Solid("enemySpecialDown", -10, 16);
		Solid("enemySpecialUp", 10, -16);
		Solid("Finish", 0, 600, 32);
		Obj("VisualizerLeft", -14, 0, "Visualizer1").AddComponent<SpriteRenderer>();
		Obj("VisualizerRight", 14, 0, "Visualizer2").AddComponent<SpriteRenderer>();
		bool teleportOn = false;
		Buttons["left"] = player.touchLeft;
		Buttons["right"] = player.touchRight;
		// The lambda captures teleportOn, so each press flips it and passes the new value: the
		// first press sends true and the second sends false. A reload builds a new local, which
		// starts at false again.
		Buttons["teleport"] = () => player.setTeleport(teleportOn = !teleportOn);
	}

	static void LevelTwoPause()
	{
		// Unlike the level one pause scene, this one builds no music object and no bars.
		Text("Score", .5f, .7f).AddComponent<currentScoreLevel2>();
		Text("Highscore", .5f, .6f).AddComponent<highScoreLevel2>();
		Text("Attempts", .5f, .5f).AddComponent<numTriesLvl2>();
		Text("Retry", .4f, .3f).AddComponent<Level2>();
		Text("Menu", .6f, .3f).AddComponent<mainmenu>();
	}
}
