/*
 * Drives the online two-player flow with scripted taps and simulated received messages: sign-in
 * and the three ways of starting a match, both sides browsing and confirming characters, move and
 * capture exchange, and the end of a game. Each step goes through Do, which returns the current
 * screen text, while outgoing room messages are checked in the printed log after the tap that
 * sends them. StartMatch reaches the game screen with the local side on Ch1 and the opponent on
 * Ch2, and the later tests play from there.
 */
using UnityEngine;
using Xunit;

public class OnlineTests : GameTest
{
	/// <summary>
	/// Name0 is the local player and Name1 the opponent; accepting from the inbox reverses this
	/// order, as checked below.
	/// </summary>
	const string Names = "text Name0: Me\ntext Name1: Opponent\n";

	static void StartMatch()
	{
		// One ArrowRight tap picks Ch1 locally, and the received message leaves the opponent on
		// Ch2, which the game screen shows after Play.
		Do("tap Multiplayer", "tap SignIn", "tap QuickGame", "tap ArrowRight", "tap Select", "recv 10002", "tap Play");
	}

	[Fact]
	public void EachWayOfStartingAMatchOpensTheChoiceWithBothNames()
	{
		Assert.Contains(Names, Do("tap Multiplayer", "tap SignIn", "tap QuickGame"));
		Assert.Contains(Names, Do("back", "tap Multiplayer", "tap SignIn", "tap Invite"));
		// After QuickGame or Invite the local seat index is 0.
		Assert.Equal(0, PlayMultiplayer._instance.meInt);
		// Accepting from the inbox seats the local player second, so the names swap and meInt
		// becomes 1.
		Assert.Contains("text Name0: Opponent\ntext Name1: Me\n", Do("back", "tap Multiplayer", "tap SignIn", "tap AcceptFromInbox"));
		Assert.Equal(1, PlayMultiplayer._instance.meInt);
		foreach (string button in new string[] { "QuickGame", "Invite", "AcceptFromInbox" })
		{
			Do("back");
			// Raising the event directly, without the sign-in taps, still opens the choice screen
			// after one wait step.
			EventListner._instance.CallEvent(button);
			Assert.StartsWith("== Choose ==", Do("wait 0"));
		}
		// With the network off, the QuickGame and Invite taps leave the menu in place.
		Do("back", "tap Multiplayer", "tap SignIn", "net off", "tap QuickGame", "tap Invite");
		Assert.StartsWith("== Multiplayer ==", Do("tap AcceptFromInbox"));
		// Split returns one more piece than there are matches, so Length minus 1 counts the
		// toasts: one for each of the three refused buttons.
		Assert.Equal(3, printed.ToString().Split("[toast] Internet Connectivity Problem!").Length - 1);
	}

	[Fact]
	public void BothPlayersBrowseAndConfirmTheirCharacters()
	{
		Assert.StartsWith("== Multiplayer ==", Do("tap Multiplayer", "tap SignIn", "tap QuickGame", "tap Exit"));
		Assert.StartsWith("== Multiplayer ==", Do("tap Multiplayer", "tap SignIn", "tap QuickGame", "back"));
		Do("tap Multiplayer", "tap SignIn", "tap QuickGame");
		Assert.Contains("sprite Picture0: Ch1\n", Do("tap ArrowRight"));
		// The browse tap is sent to the other player before any reply is received.
		Assert.Contains("[room] to p_2: 9001\n", printed.ToString());
		Assert.Contains("sprite Picture1: Ch0\n", Do("recv 9000"));
		string screen = Do("tap Select");
		Assert.Contains("sprite Done0: Done\n", screen);
		// Play stays hidden until the opponent has also confirmed.
		Assert.DoesNotContain("Play", screen);
		Assert.Contains("[room] to p_2: 10001\n", printed.ToString());
		screen = Do("recv 10000");
		Assert.Contains("sprite Done1: Done\n", screen);
		Assert.Contains(" Play", screen);
		Assert.StartsWith("== gameMulti ==", Do("tap Play"));
		Assert.Equal(1, PlayMultiplayer._instance.myCh);
		Assert.Equal(0, PlayMultiplayer._instance.enemyCh);
	}

	[Fact]
	public void MovesCapturesAndTurnsAreSentAndReceived()
	{
		StartMatch();
		string screen = Program.Screen();
		Assert.Contains(Names + "text Turn0: Playing\ntext Turn1: \n", screen);
		Assert.Contains("sprite Picture0: Ch1\nsprite Picture1: Ch2\n", screen);
		// The local pick is placed under Player2 and the opponent's pick under Player1.
		Assert.Equal("Ch1(Clone)", GameObject.Find("Player2").transform.GetChild(0).GetChild(0).name);
		Assert.Equal("Ch2(Clone)", GameObject.Find("Player1").transform.GetChild(0).GetChild(0).name);

		Assert.Contains(" 0:.\n", Do("tap Pad1"));
		// Tapping Pad1 alone marks nothing; after Pad5, empty pad 0 is starred as a landing spot.
		Assert.Contains(" 0:.*\n", Do("tap Pad5"));
		screen = Do("tap Pad0");
		// A move sends two messages in order, 500 and then 7000, and hands the turn to the
		// opponent.
		Assert.Contains("[room] to p_2: 500\n[room] to p_2: 7000\n", printed.ToString());
		Assert.Contains("text Turn0: \ntext Turn1: Playing\n", screen);
		// During the opponent's turn, a tap marks no pad.
		Assert.DoesNotContain("*", Do("tap Pad6"));

		// The received messages change the board and give the opponent a point; 7000 then returns
		// the turn.
		screen = Do("recv 5005", "recv 105");
		Assert.Contains(" 0:.\n 1:. 2:1 3:1 4:1 5:1 ", screen);
		Assert.Contains("text Score1: 1\n", screen);
		Assert.Contains("text Turn0: Playing\n", Do("recv 7000"));
		Assert.Contains("lines: 1", Do("tap Pad13"));
		screen = Do("tap Pad0");
		// A capture adds 1300 between the move message and the turn message.
		Assert.Contains("[room] to p_2: 5001\n[room] to p_2: 1300\n[room] to p_2: 7000\n", printed.ToString());
		Assert.Contains(" 0:2\n 1:. 2:1 3:1 4:1 5:. ", screen);
		Assert.Contains("text Score0: 1\n", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
	}

	[Fact]
	public void ATapDuringAJumpLeavesTheJumpingPiece()
	{
		StartMatch();
		// The local side is passed first, so the jumping piece checked below belongs to Player2
		// and is shown as 2.
		string screen = TapDuringAJump("Player2", "Player1");
		Assert.Contains(" 0:.\n 1:. 2:. 3:. 4:. 5:2 ", screen);
		Assert.Contains(" 17:2 ", screen);
		Assert.Contains("text Turn1: Playing\n", screen);
	}

	[Fact]
	public void TwelveCapturesShowVictoryOrDefeatThenPlayAgainAndMenu()
	{
		StartMatch();
		// Each round places one piece per side, taps a capture, then receives 7000 to regain the
		// turn, so the title must stay hidden until the twelfth round.
		for (int i = 1; i <= 12; i++)
		{
			Assert.DoesNotContain("GameOverTitle", Program.Screen());
			Place("Player2", 5);
			Place("Player1", 0);
			Do("tap Pad5", "tap Pad1", "recv 7000");
		}
		Assert.Contains("text GameOverTitle: Victory\n", Program.Screen());
		Assert.StartsWith("== gameMulti ==", Do("tap PlayAgain"));
		// The eleven received moves, 5005 up to 5023, leave the game running; 5024, the twelfth,
		// ends it in Defeat.
		foreach (int id in new int[] { 5, 6, 7, 8, 13, 14, 15, 16, 21, 22, 23 })
		{
			Do("recv " + (5000 + id));
		}
		Assert.DoesNotContain("GameOverTitle", Program.Screen());
		Assert.Contains("text GameOverTitle: Defeat\n", Do("recv 5024"));
		Assert.StartsWith("== Multiplayer ==", Do("tap Menu"));
	}
}
