/*
 * Runs the game from a console. Start resets the engine, optionally seeds Random, registers the
 * scene builders, loads Boot and runs 3 s. Main then prints the screen and reads one command per
 * line until quit or end of input. Each accepted command makes one input or setting change, runs 3
 * s more and returns a new text picture of the screen; blank lines and unknown words return
 * without running any time.
 */
using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// The host, in Unity's place: starts the game, turns each typed command into a tap or key for one
/// frame, runs 3 s of game time after it and prints the screen.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// A first argument becomes the random seed; int.Parse throws on a non-number, and with no
		// arguments Random is left unseeded.
		Start(args.Length > 0 ? int.Parse(args[0]) : (int?)null);
		Console.Write(Screen());
		string line;
		// Checking quit before ReadLine means no further line is read after the quit command.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Command(line));
		}
	}

	public static void Start(int? seed)
	{
		Engine.Reset();
		if (seed.HasValue)
		{
			// The seed is set before any scene loads, so random draws made while building Boot
			// follow it.
			UnityEngine.Random.seed = seed.Value;
		}
		Scenes.Register();
		Engine.Load("Boot");
		Engine.Run(3);
	}

	public static string Command(string line)
	{
		// Split is on single spaces, so for "tap Play" arg is "Play" and any third word is
		// ignored.
		string[] words = line.Trim().Split(' ');
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "tap":
				GameObject go = GameObject.Find(arg);
				if (go == null)
				{
					return "nothing named " + arg + " on screen\n";
				}
				// The tap uses the object's x and z, the board plane; the camera built by Scenes
				// sits above it at y 20.
				Input.Tap(go.transform.position.x, go.transform.position.z);
				break;
			case "back":
				Input.Back();
				break;
			case "wait":
				// The wait is added to the 3 s run below, so "wait 2" advances 5 s in all.
				Engine.Run(double.Parse(arg));
				break;
			case "net":
				// Any argument other than "off", empty included, makes the network reachable.
				Application.internetReachability = arg == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "recv":
				RealTimeClient room = PlayGamesPlatform.Instance.RealTime;
				if (room.listener == null)
				{
					return "no online room\n";
				}
				try
				{
					// The number goes out as a 4-byte float, which is what PlayMultiplayer reads
					// back; exceptions from the handler go to Engine.Error rather than ending the
					// loop.
					room.listener.OnRealTimeMessageReceived(true, room.opponent.ParticipantId, BitConverter.GetBytes(float.Parse(arg)));
				}
				catch (Exception e)
				{
					Engine.Error(e);
				}
				break;
			case "quit":
				Engine.quit = true;
				return string.Empty;
			case "":
				return string.Empty;
			default:
				return "commands: tap NAME, back, wait S, net off, net on, recv N, quit\n";
		}
		// After quit no screen is printed.
		Engine.Run(3);
		return Engine.quit ? string.Empty : Screen();
	}

	/// <summary>Scene, music, active texts, sprites and buttons; on a board each pad's piece (* where highlighted) and the capture lines.</summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("== " + Application.loadedLevelName + " ==");
		if (AudioMan._instance != null)
		{
			AudioSource music = AudioMan._instance.GetComponent<AudioSource>();
			s.AppendLine("music: " + (music.clip == null ? "none" : music.clip.name) + (music.enabled ? " on" : " off"));
		}
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			s.AppendLine("text " + t.name + ": " + t.text);
		}
		foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
		{
			s.AppendLine("sprite " + r.name + ": " + (r.sprite == null ? "none" : r.sprite.name));
		}
		s.Append("buttons:");
		foreach (GameObject b in GameObject.FindGameObjectsWithTag("Button"))
		{
			s.Append(" " + b.name);
		}
		s.AppendLine();
		Pads[] pads = UnityEngine.Object.FindObjectsOfType<Pads>();
		if (pads.Length > 0)
		{
			s.Append("board:");
			foreach (Pads p in pads)
			{
				// Pad objects are named "Pad" plus their number, so "Pad17" gives 17.
				int n = int.Parse(p.name.Substring(3));
				// Occupancy is refreshed here because the screen may be read between the manager's
				// per-frame checks.
				p.ForceCheckColliders();
				// A new line starts at pads 1, 9 and 17, the first slot of each ring; Substring(6)
				// turns "Player1" into "1".
				s.Append((n % 8 == 1 ? "\n " : " ") + n + ":" + (p.isPlayerOnPad ? p.playerName.Substring(6) : "."));
				// A pad whose tint differs from the starting PadColor is highlighted and gets a
				// star.
				s.Append(p.renderer.material.GetColor("_TintColor").Equals(Scenes.PadColor) ? string.Empty : "*");
			}
			s.AppendLine();
			s.AppendLine("lines: " + UnityEngine.Object.FindObjectsOfType<LineRenderer>().Length);
		}
		return s.ToString();
	}
}
