// Stand-in for the Google Play Games plugin (sign-in and the real-time game server): once activated, sign-in
// succeeds, and a room holds the local player and one opponent, whose messages the host hands in.
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
	/// <summary>
	/// Unlike the plugin, which signs in and builds rooms over the network and reports back later,
	/// sign-in and room creation here report success before returning.
	/// </summary>
	public class PlayGamesPlatform : ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public RealTimeClient RealTime = new RealTimeClient();

		public static void Activate()
		{
			Social.localUser = Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Participant
	{
		public string ParticipantId, DisplayName;

		public Participant(string participantId, string displayName)
		{
			ParticipantId = participantId;
			DisplayName = displayName;
		}
	}

	public interface RealTimeMultiplayerListener
	{
		void OnRoomConnected(bool success);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeClient
	{
		public RealTimeMultiplayerListener listener;
		public Participant self, opponent;

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			Connect("p_1", "p_2", listener);
		}

		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			Connect("p_1", "p_2", listener);
		}

		public void AcceptFromInbox(RealTimeMultiplayerListener listener)
		{
			Connect("p_2", "p_1", listener);
		}

		void Connect(string selfId, string opponentId, RealTimeMultiplayerListener listener)
		{
			self = new Participant(selfId, "Me");
			opponent = new Participant(opponentId, "Opponent");
			this.listener = listener;
			listener.OnRoomConnected(true);
		}

		public List<Participant> GetConnectedParticipants()
		{
			List<Participant> list = new List<Participant> { self, opponent };
			list.Sort((a, b) => string.CompareOrdinal(a.ParticipantId, b.ParticipantId));
			return list;
		}

		public Participant GetSelf()
		{
			return self;
		}

		public void SendMessage(bool reliable, string participantId, byte[] data)
		{
			// Sends nothing, unlike the plugin; it only prints the data's first four bytes read as
			// a float.
			Console.WriteLine("[room] to " + participantId + ": " + BitConverter.ToSingle(data, 0));
		}
	}
}
