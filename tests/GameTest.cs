using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's statics, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with a settings file of its own, and keeps what it prints.</summary>
public abstract class GameTest : IDisposable
{
	protected StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "board-tests-playerprefs.txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		File.Delete(prefs);
		Console.SetOut(printed);
		Program.Start(1);
	}

	/// <summary>Runs the commands as typed in the example and returns the last screen.</summary>
	protected static string Do(params string[] commands)
	{
		string screen = string.Empty;
		foreach (string command in commands)
		{
			screen = Program.Command(command);
		}
		return screen;
	}

	/// <summary>A tap of one frame, so the next one can come while a piece still moves or the computer still thinks.</summary>
	protected static void TapNow(string name)
	{
		Transform t = GameObject.Find(name).transform;
		Input.Tap(t.position.x, t.position.z);
		Engine.Frame();
	}

	/// <summary>The side's piece on pad 1 jumps the other side's piece on pad 0 to pad 5, and its piece on pad 17 is tapped during the jump.</summary>
	protected static string TapDuringAJump(string side, string other)
	{
		Place(side, 1, 17);
		Place(other, 0, 22);
		TapNow("Pad1");
		TapNow("Pad5");
		TapNow("Pad17");
		return Do("wait 0");
	}

	/// <summary>Leaves on the board only as many pieces of the side as pads are given, standing on them.</summary>
	protected static void Place(string side, params int[] pads)
	{
		int i = 0;
		foreach (GameObject piece in Engine.objects.FindAll(go => go.name == side))
		{
			piece.SetActive(i < pads.Length);
			if (i < pads.Length)
			{
				piece.transform.position = Scenes.PadPosition(pads[i]) + new Vector3(0, 1, 0);
			}
			i++;
		}
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
