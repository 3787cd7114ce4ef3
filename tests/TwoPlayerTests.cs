/*
 * Plays the offline two-player mode on one device: each side browses and confirms a character, the
 * game screen opens with both choices stored, and the players alternate selecting a piece, picking
 * a starred pad and capturing by jumping. Pieces are arranged with Place, and turns are forced
 * through PlayerInput's whoIsPlaying, so each test sets up only the position it checks. The cases
 * cover captures along a line and across the ring seam, a blocked landing, a capture that leaves a
 * second jump, a tap during a jump, and the end of the game at twelve captures.
 */
using UnityEngine;
using Xunit;

public class TwoPlayerTests : GameTest
{
	static void StartGame()
	{
		Do("tap OfflineMultiplayer", "tap SelectOffline1", "tap SelectOffline2", "tap Play");
		// Forcing Player1's turn lets each test tap Player1's pieces first, whatever the state at
		// start.
		PlayerInput._instance.whoIsPlaying = 1;
	}

	[Fact]
	public void ChoosingCharactersSkipsTheOtherPickAndPlayStartsTheGame()
	{
		Do("tap OfflineMultiplayer", "tap ArrowRightOffline1");
		// Two taps move the first pick from Ch0 to Ch2.
		string screen = Do("tap ArrowRightOffline1", "tap SelectOffline1");
		Assert.Contains("sprite Picture0: Ch2\n", screen);
		Assert.Contains("sprite Done0: Done\n", screen);
		// Play stays hidden while only one side has confirmed.
		Assert.DoesNotContain("Play ", screen);
		Assert.Contains("sprite Picture1: Ch3\n", Do("tap ArrowRightOffline2"));
		Assert.Contains(" Play ", Do("tap SelectOffline2"));
		Assert.StartsWith("== game ==", Do("tap Play"));
		// Player1's pick is stored under the key me and Player2's under the key android.
		Assert.Equal(2, PlayerPrefs.GetInt("me"));
		Assert.Equal(3, PlayerPrefs.GetInt("android"));
		Assert.StartsWith("== Multiplayer ==", Do("back", "tap OfflineMultiplayer", "tap Exit"));
		Assert.StartsWith("== Multiplayer ==", Do("tap OfflineMultiplayer", "back"));
	}

	[Fact]
	public void PlayersTakeTurnsMovingAndCapturing()
	{
		Do("tap OfflineMultiplayer", "tap ArrowRightOffline2", "tap SelectOffline1", "tap SelectOffline2");
		string screen = Do("tap Play");
		Assert.Contains("music: Game1 on", screen);
		Assert.Contains("text Turn1: Playing\ntext Turn2: \n", screen);
		foreach (GameObject p in GameObject.FindGameObjectsWithTag("Player"))
		{
			Transform ch = p.transform.GetChild(0).GetChild(0);
			// Player1 holds the default Ch0, and Player2 holds the Ch2 reached by the single
			// ArrowRightOffline2 tap above.
			Assert.Equal(p.name == "Player1" ? "Ch0(Clone)" : "Ch2(Clone)", ch.name);
		}
		Pads pad2 = GameObject.Find("Pad2").GetComponent<Pads>();
		// After the forced collider check, the pad exposes its piece through go, and that piece's
		// model is turned 45 degrees about y.
		pad2.ForceCheckColliders();
		Assert.Equal(45, pad2.go.transform.GetChild(0).GetChild(0).eulerAngles.y);

		// Pad5 marks nothing at this point, Pad1 stars pad 0, and a second Pad5 tap clears the
		// mark.
		Assert.Contains(" 0:.\n", Do("tap Pad5"));
		Assert.Contains(" 0:.*\n", Do("tap Pad1"));
		Assert.Contains(" 0:.\n", Do("tap Pad5"));
		screen = Do("tap Pad1", "tap Pad0");
		Assert.Contains(" 0:1\n 1:. ", screen);
		Assert.Contains("text Turn1: \ntext Turn2: Playing\n", screen);
		// Player2 tapping Pad2 changes nothing.
		Assert.Contains(" 0:1\n 1:. ", Do("tap Pad2"));
		screen = Do("tap Pad5");
		Assert.Contains(" 0:1\n 1:.* ", screen);
		// Selecting on pad 5 offers one capture line, with landing pad 1 starred.
		Assert.Contains("lines: 1", screen);
		screen = Do("tap Pad1");
		Assert.Contains(" 0:.\n 1:2 ", screen);
		Assert.Contains("text Score2: 1\n", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
		Assert.StartsWith("== Multiplayer ==", Do("back"));
	}

	[Fact]
	public void CapturesAlongALineThroughTheMiddleAndAcrossTheRingSeam()
	{
		StartGame();
		Place("Player1", 1, 7);
		Place("Player2", 0, 8, 2);
		Assert.Contains(" 1:1 2:2 3:.* ", Do("tap Pad1"));
		Assert.Contains(" 0:.\n 1:. 2:2 3:. 4:. 5:1 ", Do("tap Pad5"));
		// Player1's turn is forced again before the second capture.
		PlayerInput._instance.whoIsPlaying = 1;
		string screen = Do("tap Pad7", "tap Pad1");
		// The piece on 7 lands on 1 and the piece on 8 is removed, which brings the score to 2.
		Assert.Contains(" 1:1 2:2 3:.* 4:. 5:1 6:. 7:. 8:.*\n", screen);
		Assert.Contains("text Score1: 2\n", screen);
	}

	[Fact]
	public void NoCaptureWhenTheLandingPadIsTaken()
	{
		StartGame();
		Place("Player1", 7, 1);
		Place("Player2", 8);
		// Pad 1, the landing beyond pad 8, holds Player1's own piece, so no line is offered.
		string screen = Do("tap Pad7");
		Assert.Contains(" 1:1 ", screen);
		Assert.Contains("lines: 0", screen);
		Assert.Contains("text Score1: 0\n", Do("tap Pad1"));
	}

	[Fact]
	public void ASecondCaptureKeepsTheTurn()
	{
		StartGame();
		Place("Player1", 1);
		Place("Player2", 0, 6, 20);
		// After the first capture, a further jump over pad 6 is starred at 7, and the turn stays
		// with Player1.
		string screen = Do("tap Pad1", "tap Pad5");
		Assert.Contains("text Turn1: Playing\n", screen);
		Assert.Contains(" 5:1 6:2 7:.* ", screen);
		// The second capture scores and then passes the turn.
		screen = Do("tap Pad7");
		Assert.Contains("text Score1: 2\n", screen);
		Assert.Contains("text Turn2: Playing\n", screen);
	}

	[Fact]
	public void ATapDuringAJumpLeavesTheJumpingPiece()
	{
		StartGame();
		string screen = TapDuringAJump("Player1", "Player2");
		Assert.Contains(" 0:.\n 1:. 2:. 3:. 4:. 5:1 ", screen);
		Assert.Contains(" 17:1 ", screen);
		Assert.Contains("text Turn2: Playing\n", screen);
	}

	[Fact]
	public void GameOverAtExactlyTwelveCapturesThenPlayAgainAndMenu()
	{
		StartGame();
		for (int i = 1; i <= 12; i++)
		{
			Assert.DoesNotContain("GameOverTitle", Program.Screen());
			Place("Player1", 1);
			Place("Player2", 0);
			// A capture can pass the turn, so Player1's turn is restored before every round.
			PlayerInput._instance.whoIsPlaying = 1;
			Do("tap Pad1", "tap Pad5");
		}
		string screen = Program.Screen();
		Assert.Contains("text GameOverTitle: Player1 Wins\n", screen);
		Assert.Contains("buttons: PlayAgain Menu\n", screen);
		screen = Do("tap PlayAgain");
		Assert.StartsWith("== game ==", screen);
		// Play again restores the starting layout.
		Assert.Contains(" 1:1 2:1 3:1 4:1 5:2 ", screen);
		// The game over screen is raised directly to reach its Menu button.
		GameOver._instance.SetGameOver("Player2 Wins");
		Assert.StartsWith("== Multiplayer ==", Do("tap Menu"));
	}
}
