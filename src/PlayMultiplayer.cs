using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// The online room: starts or joins a match of two, keeps who is who, and routes the opponent's
/// messages by value to the scene that handles them.
/// </summary>
public class PlayMultiplayer : MonoBehaviour, RealTimeMultiplayerListener {

	public static PlayMultiplayer _instance;
	public int meInt, enemyInt;
	public new string[] name = new string[2];
	public string EnemyName;
	public List<Participant> parti;
	public int myCh, enemyCh;

	void Awake()
	{
		_instance = this;
	}

	public void QuickGame()
	{
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame (1, 1, 0, this);
	}

	public void InvitationScreen()
	{
		PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen (1, 1, 0, this);
	}

	public void AcceptFromInbox()
	{
		PlayGamesPlatform.Instance.RealTime.AcceptFromInbox (this);
	}

	public void SendMessage(bool reliable, string participantId, byte[] data)
	{
		PlayGamesPlatform.Instance.RealTime.SendMessage (reliable, participantId, data);
	}

	public void OnRoomConnected(bool success)
	{
		if (success) {
			// Sorted by id, the list is the same on both devices, so its order numbers the players.
			parti = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants ();
			for (int i = 0; i < parti.Count; i++) {
				name [i] = parti [i].DisplayName;
				if (parti [i].ParticipantId == PlayGamesPlatform.Instance.RealTime.GetSelf ().ParticipantId) {
					meInt = i;
				}
			}
			enemyInt = 1 - meInt;
			EnemyName = name [enemyInt];
			Application.LoadLevel ("Choose");
		}
	}

	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
	{
		float v = System.BitConverter.ToSingle (data, 0);
		if (v >= 10000) {
			EventListner._instance.RecDataDone (v);
		} else if (v >= 9000) {
			EventListner._instance.RecData (v);
		} else if (v == 7000) {
			PlayerInputMultiplayer._instance.EnemyTurnDone ();
		} else if (v >= 5000) {
			MyGameManagerMultiplayer._instance.DeleteMultiplayerPlayer ((int)v - 5000);
		} else {
			PlayerInputMultiplayer._instance.EnemyMove ((int)v / 100, (int)v % 100);
		}
	}
}
