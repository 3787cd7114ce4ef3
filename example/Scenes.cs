/*
 * Builds the objects of each scene in code and registers each builder under its scene name with
 * the engine. Every builder starts with Camera, which also resets the button counter, so button
 * positions restart per scene. Menu and the three character choosers share the EventListner setup;
 * the three game scenes share Board, which lays out 25 pads, 24 pieces, six character prefabs, the
 * line prefab and the game-over overlay, then add a mode-specific manager and input object. Boot
 * alone creates the music, ads and online room objects.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each scene's objects, the part that Unity's scene files do in the game.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every pad starts with this tint; Program.Screen treats any other tint as a highlight.
	/// </summary>
	public static readonly Color PadColor = new Color(1, 1, 1, 0.5f);
	/// <summary>
	/// Counts buttons made in the current scene; it sets each button's x position.
	/// </summary>
	static int buttons;

	public static void Register()
	{
		Engine.scenes["Boot"] = Boot;
		// The "Multiplayer" scene name is built by Menu, the main menu.
		Engine.scenes["Multiplayer"] = Menu;
		Engine.scenes["ChooseSingle"] = ChooseSingle;
		Engine.scenes["ChooseOffline"] = ChooseOffline;
		Engine.scenes["Choose"] = Choose;
		Engine.scenes["game"] = Game;
		Engine.scenes["gameAI"] = GameAI;
		Engine.scenes["gameMulti"] = GameMulti;
	}

	static GameObject Make(string name, GameObject parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.position = position;
		return go;
	}

	static GameObject Make(string name, GameObject parent)
	{
		return Make(name, parent, new Vector3(0, 0, 0));
	}

	/// <summary>Buttons stand apart from the board and from each other, so a tap finds only one.</summary>
	static GameObject AddButton(string name, GameObject parent)
	{
		buttons++;
		// Example: the first button of a scene is at x 102, the second at x 104, far outside the
		// board, whose outer ring has radius 6.
		GameObject go = Make(name, parent, new Vector3(100 + 2 * buttons, 0, 100));
		go.tag = "Button";
		go.AddComponent<Collider>();
		// The button's methodName is its own object name.
		go.AddComponent<Button>().methodName = name;
		return go;
	}

	static GameObject Panel(string name, GameObject parent, params string[] buttonNames)
	{
		GameObject panel = Make(name, parent);
		foreach (string b in buttonNames)
		{
			AddButton(b, panel);
		}
		return panel;
	}

	static TextMesh Text(string name, string text, GameObject parent)
	{
		TextMesh tm = Make(name, parent).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	static SpriteRenderer Picture(string name, Sprite sprite, GameObject parent)
	{
		SpriteRenderer sr = Make(name, parent).AddComponent<SpriteRenderer>();
		sr.sprite = sprite;
		return sr;
	}

	static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		T t = new T();
		t.name = name;
		return t;
	}

	static Sprite[] Characters()
	{
		Sprite[] ch = new Sprite[6];
		for (int i = 0; i < ch.Length; i++)
		{
			ch[i] = Named<Sprite>("Ch" + i);
		}
		return ch;
	}

	static void Camera()
	{
		// Resetting here restarts button spacing, since each scene builder calls Camera first.
		buttons = 0;
		GameObject go = Make("Main Camera", null, new Vector3(0, 20, 0));
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
	}

	static void Boot()
	{
		Camera();
		GameObject music = Make("AudioMan", null);
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioListener>();
		AudioMan audioMan = music.AddComponent<AudioMan>();
		audioMan.Menu = Named<AudioClip>("Menu");
		audioMan.Game1 = Named<AudioClip>("Game1");
		audioMan.Game2 = Named<AudioClip>("Game2");
		Make("ShowAds", null).AddComponent<ShowAds>();
		// The online room object is built only in Boot, not in any later scene.
		GameObject online = Make("PlayMultiplayer", null);
		online.AddComponent<PlayMultiplayer>();
		online.AddComponent<DoNotDestroy>();
	}

	static EventListner Listener()
	{
		Camera();
		EventListner e = Make("EventListner", null).AddComponent<EventListner>();
		e.musicOn = Named<Sprite>("musicOn");
		e.musicOff = Named<Sprite>("musicOff");
		return e;
	}

	static void Menu()
	{
		EventListner e = Listener();
		e.goAllUI = Make("AllUI", null);
		e.goUI1 = Panel("UI1", e.goAllUI, "SinglePlayer", "OfflineMultiplayer", "Multiplayer", "Help", "Exit", "Twitter", "Facebook", "GooglePlus");
		e.spMusic = AddButton("Music", e.goUI1).AddComponent<SpriteRenderer>();
		e.goUI21 = Panel("UI21", e.goAllUI, "SignIn");
		e.goUI22 = Panel("UI22", e.goAllUI, "Invite", "AcceptFromInbox", "QuickGame");
		e.goExit = Panel("ExitPrompt", e.goAllUI, "Yes", "No");
		Text("ExitQuestion", "Exit the game?", e.goExit);
		e.goHelp1 = Picture("Help1", Named<Sprite>("Help1"), null).gameObject;
		e.goHelp2 = Picture("Help2", Named<Sprite>("Help2"), null).gameObject;
		e.goHelp3 = Picture("Help3", Named<Sprite>("Help3"), null).gameObject;
		e.goHelpNext = AddButton("NextHelp", null);
		e.goHelpBack = AddButton("BackHelp", null);
		// Only UI1 with its buttons and the Music button is visible when the menu opens; the other
		// panels and help pages start inactive.
		foreach (GameObject go in new GameObject[] { e.goUI21, e.goUI22, e.goExit, e.goHelp1, e.goHelp2, e.goHelp3, e.goHelpNext, e.goHelpBack })
		{
			go.SetActive(false);
		}
	}

	/// <summary>The character choice common to the three modes; arrows and select buttons differ.</summary>
	static EventListner Chooser(params string[] buttonNames)
	{
		EventListner e = Listener();
		e.spMusic = AddButton("Music", null).AddComponent<SpriteRenderer>();
		AddButton("Exit", null);
		e.ch = Characters();
		// The pictures start on characters 0 and 1.
		e.srPlayer0 = Picture("Picture0", e.ch[0], null);
		e.srPlayer1 = Picture("Picture1", e.ch[1], null);
		e.tmPlayer0 = Text("Name0", string.Empty, null);
		e.tmPlayer1 = Text("Name1", string.Empty, null);
		e.done0 = Picture("Done0", Named<Sprite>("Done"), null).gameObject;
		e.done1 = Picture("Done1", Named<Sprite>("Done"), null).gameObject;
		e.play = AddButton("Play", null);
		foreach (GameObject go in new GameObject[] { e.done0, e.done1, e.play })
		{
			go.SetActive(false);
		}
		foreach (string b in buttonNames)
		{
			// select keeps only the last button made: SelectSingle, SelectOffline1 or Select,
			// depending on the mode.
			e.select = AddButton(b, null);
		}
		return e;
	}

	static void ChooseSingle()
	{
		Chooser("ArrowLeftSingle", "ArrowRightSingle", "SelectSingle");
	}

	static void ChooseOffline()
	{
		// SelectOffline1 is listed last so it ends in select; SelectOffline2 is then fetched by
		// name into select2.
		EventListner e = Chooser("ArrowLeftOffline1", "ArrowRightOffline1", "ArrowLeftOffline2", "ArrowRightOffline2", "SelectOffline2", "SelectOffline1");
		e.select2 = GameObject.Find("SelectOffline2");
	}

	static void Choose()
	{
		Chooser("ArrowLeft", "ArrowRight", "Select");
	}

	/// <summary>Pad 0 is the middle; pad n of 1 to 24 is on ring (n - 1) / 8 + 1, at slot (n - 1) % 8, 45 degrees apart.</summary>
	public static Vector3 PadPosition(int n)
	{
		// Example: n 10 is on ring 2, radius 4, slot 1 at angle pi/4, giving about (2.83, 0,
		// 2.83); n 8 is ring 1, radius 2, slot 7, giving about (-1.41, 0, 1.41).
		if (n == 0)
		{
			return new Vector3(0, 0, 0);
		}
		float radius = 2 * ((n - 1) / 8 + 1);
		double angle = (n - 1) % 8 * Math.PI / 4;
		return new Vector3(radius * (float)Math.Sin(angle), 0, radius * (float)Math.Cos(angle));
	}

	/// <summary>The board, the pieces (Player1 on slots 0 to 3 of each ring, Player2 on 4 to 7), the prefabs and the game-over overlay.</summary>
	static void Board(out GameObject[] characters, out GameObject line)
	{
		Camera();
		// Pads 0 to 24 are named Pad0 to Pad24; the game code parses those numbers back from the
		// names.
		for (int n = 0; n < 25; n++)
		{
			GameObject pad = Make("Pad" + n, null, PadPosition(n));
			pad.tag = "Pad";
			pad.AddComponent<Collider>();
			pad.AddComponent<Renderer>().material.SetColor("_TintColor", PadColor);
			pad.AddComponent<Pads>();
		}
		for (int n = 1; n < 25; n++)
		{
			// Slots 0 to 3 of each ring give pads 1-4, 9-12 and 17-20 to Player1 and the rest to
			// Player2, twelve pieces each; pad 0 starts empty. Pieces sit 1 above their pad.
			GameObject piece = Make((n - 1) % 8 < 4 ? "Player1" : "Player2", null, PadPosition(n) + new Vector3(0, 1, 0));
			piece.tag = "Player";
			piece.AddComponent<Collider>();
			// A piece's id is the number of the pad it starts on.
			piece.AddComponent<WhoIsMoving>().iAm = n;
			// The child at the piece's position is where MyGameManager attaches the chosen
			// character model.
			Make("PlayerPos", piece, piece.transform.position);
		}
		// Six character prefabs, indexed by the character numbers chosen before the game.
		characters = new GameObject[6];
		for (int i = 0; i < characters.Length; i++)
		{
			characters[i] = Make("Ch" + i, null);
			characters[i].AddComponent<CharaterAdjustments>();
			Engine.Prefab(characters[i]);
		}
		line = Make("Line", null);
		line.AddComponent<LineRenderer>();
		Engine.Prefab(line);
		Make("FindMoreEnemies", null).AddComponent<FindMoreEnemies>();
		GameObject over = Make("GameOver", null);
		GameObject panel = Make("Panel", over);
		Text("GameOverTitle", string.Empty, panel);
		AddButton("PlayAgain", panel);
		AddButton("Menu", panel);
		over.AddComponent<GameOver>();
	}

	static void Manager(MyGameManager m, GameObject[] characters, GameObject line)
	{
		m.tmPlayer1 = Text("Score1", "0", null);
		m.tmPlayer2 = Text("Score2", "0", null);
		m.tmPlayer1_playing = Text("Turn1", string.Empty, null);
		m.tmPlayer2_playing = Text("Turn2", string.Empty, null);
		m.goPlayer = characters;
		m.GoLine = line;
		// Green is the highlight tint for reachable pads.
		m.Tint = new Color(0, 1, 0, 1);
	}

	static void Game()
	{
		GameObject[] characters;
		GameObject line;
		Board(out characters, out line);
		Manager(Make("GameManager", null).AddComponent<MyGameManager>(), characters, line);
		Make("PlayerInput", null).AddComponent<PlayerInput>();
	}

	static void GameAI()
	{
		GameObject[] characters;
		GameObject line;
		Board(out characters, out line);
		Manager(Make("GameManager", null).AddComponent<MyGameManagerAI>(), characters, line);
		Make("PlayerInput", null).AddComponent<PlayerInputAI>();
		Make("AILogic", null).AddComponent<AILogic>();
	}

	static void GameMulti()
	{
		GameObject[] characters;
		GameObject line;
		Board(out characters, out line);
		MyMultiplayer mm = Make("MyMultiplayer", null).AddComponent<MyMultiplayer>();
		// Online mode uses its own name, turn and picture objects; its pictures start without a
		// sprite.
		mm.tmPlayer = new TextMesh[] { Text("Name0", string.Empty, null), Text("Name1", string.Empty, null) };
		mm.tmTurn = new TextMesh[] { Text("Turn0", string.Empty, null), Text("Turn1", string.Empty, null) };
		mm.sprite = Characters();
		mm.srPlayer0 = Picture("Picture0", null, null);
		mm.srPlayer1 = Picture("Picture1", null, null);
		mm.goPlayer = characters;
		MyGameManagerMultiplayer m = Make("GameManager", null).AddComponent<MyGameManagerMultiplayer>();
		// The online scores are Score0 and Score1, indexed like the players.
		m.tmPlayer0 = Text("Score0", "0", null);
		m.tmPlayer1 = Text("Score1", "0", null);
		m.GoLine = line;
		m.Tint = new Color(0, 1, 0, 1);
		Make("PlayerInput", null).AddComponent<PlayerInputMultiplayer>();
	}
}
