/*
 * Plays single-player games against the computer through the host's text commands and reads each
 * printed screen, where a pad shows its index and the side on it: 1 for the player, 2 for the
 * computer, and a dot when empty. Most tests skip the menus with StartGame and set exact positions
 * with Place to force one situation, then check the board, the scores and whose turn is shown.
 */
using UnityEngine;
using Xunit;

public class ComputerTests : GameTest
{
	static void StartGame()
	{
		// Setting whoIsPlaying to 1 after the game loads gives the player the first move.
		Do("tap SinglePlayer", "tap SelectSingle", "tap Play");
		PlayerInputAI._instance.whoIsPlaying = 1;
	}

	[Fact]
	public void TheComputerPicksFirstAndThePlayerBrowsesPastItsPick()
	{
		string screen = Do("tap SinglePlayer");
		Assert.Contains("text Name0: Me\ntext Name1: Android\n", screen);
		Assert.Contains("sprite Done1: Done\n", screen);
		// The prefix "sprite Picture1: " is 17 characters long, so this takes the computer's pick,
		// such as Ch plus a digit.
		string android = screen.Substring(screen.IndexOf("sprite Picture1: ") + 17, 3);
		for (int i = 0; i < 6; i++)
		{
			Assert.DoesNotContain("sprite Picture0: " + android, Do(i < 3 ? "tap ArrowRightSingle" : "tap ArrowLeftSingle"));
		}
		screen = Do("tap SelectSingle");
		Assert.Contains("sprite Done0: Done\n", screen);
		string me = screen.Substring(screen.IndexOf("sprite Picture0: ") + 17, 3);
		Assert.StartsWith("== gameAI ==", Do("tap Play"));
		Assert.Equal("Ch" + PlayerPrefs.GetInt("me"), me);
		Assert.Equal("Ch" + PlayerPrefs.GetInt("android"), android);
		Assert.StartsWith("== Multiplayer ==", Do("back", "tap SinglePlayer", "tap Exit"));
		Assert.StartsWith("== Multiplayer ==", Do("tap SinglePlayer", "back"));
	}

	[Fact]
	public void TheComputerMovesFirstWhenItStartsAndAnswersEachMove()
	{
		Program.Start(2);
		string screen = Do("tap SinglePlayer", "tap SelectSingle", "tap Play");
		Assert.Contains(" 0:2\n 1:1 2:1 3:1 4:1 5:. ", screen);
		Assert.Contains("text Turn1: Playing\ntext Turn2: \n", screen);
		Assert.Equal("Ch" + PlayerPrefs.GetInt("me") + "(Clone)", GameObject.Find("Player1").transform.GetChild(0).GetChild(0).name);

		TapNow("Pad4");
		TapNow("Pad5");
		Engine.Run(0.6);
		// The turn is now the computer's, so this tap must select nothing: the board keeps 5:1 and
		// no * shows.
		TapNow("Pad3");
		screen = Program.Screen();
		Assert.Contains(" 4:. 5:1 ", screen);
		Assert.DoesNotContain("*", screen);
		Assert.Contains("text Turn1: \ntext Turn2: Playing\n", screen);
		screen = Do("wait 0");
		Assert.Contains(" 4:2 5:. 6:. ", screen);
		Assert.Contains("text Score2: 1\n", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
		Assert.StartsWith("== Multiplayer ==", Do("back"));
	}

	[Fact]
	public void TheComputerCapturesRatherThanMovesAndMovesOnlyItsOwnPieces()
	{
		StartGame();
		Place("Player1", 1, 17, 18);
		Place("Player2", 5, 21, 22);
		string screen = Do("tap Pad1", "tap Pad0");
		Assert.Contains(" 0:.\n 1:2 ", screen);
		Assert.Contains(" 17:1 18:1 ", screen);
		Assert.Contains("text Score2: 1\n", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
	}

	[Fact]
	public void TheTurnComesBackWhenTheComputerCannotMove()
	{
		StartGame();
		// The lone computer piece on 17 is hemmed in, so after the player's move it cannot move
		// and the turn comes straight back.
		Place("Player1", 9, 18, 24, 1, 19, 23, 5);
		Place("Player2", 17);
		string screen = Do("tap Pad5", "tap Pad0");
		Assert.Contains(" 17:2 ", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
	}

	[Fact]
	public void ATapDuringAJumpLeavesTheJumpingPiece()
	{
		StartGame();
		string screen = TapDuringAJump("Player1", "Player2");
		Assert.Contains(" 0:.\n 1:. 2:. 3:. 4:. 5:1 ", screen);
		Assert.Contains(" 17:1 ", screen);
		Assert.Contains("text Score1: 1\n", screen);
	}

	[Fact]
	public void TheComputerChainsASecondCapture()
	{
		StartGame();
		Place("Player1", 1, 2);
		Place("Player2", 5, 21);
		// The player's step from 1 to 0 opens two jumps in a row, ending with the computer's piece
		// on 3 and a score of 2.
		string screen = Do("tap Pad1", "tap Pad0", "wait 1");
		Assert.Contains(" 0:.\n 1:. 2:. 3:2 ", screen);
		Assert.Contains("text Score2: 2\n", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
	}

	[Fact]
	public void TwelveCapturesShowVictoryForThePlayerAndDefeatForTheComputer()
	{
		StartGame();
		for (int i = 1; i <= 12; i++)
		{
			Assert.DoesNotContain("GameOverTitle", Program.Screen());
			Place("Player1", 1);
			Place("Player2", 0, 21);
			// The computer takes its turn after each capture, so the player is given the turn
			// again before every round.
			PlayerInputAI._instance.whoIsPlaying = 1;
			Do("tap Pad1", "tap Pad5", "wait 1");
		}
		Assert.Contains("text GameOverTitle: Victory\n", Program.Screen());
		Assert.StartsWith("== gameAI ==", Do("tap PlayAgain"));
		PlayerInputAI._instance.whoIsPlaying = 1;
		for (int i = 1; i <= 12; i++)
		{
			Assert.DoesNotContain("GameOverTitle", Program.Screen());
			Place("Player1", 1);
			Place("Player2", 5);
			Do("tap Pad1", "tap Pad0");
		}
		Assert.Contains("text GameOverTitle: Defeat\n", Program.Screen());
		Assert.StartsWith("== Multiplayer ==", Do("tap Menu"));
	}
}
