using UnityEngine;
using System.Collections;

/// <summary>
/// Online input: my taps move my pieces only on my turn, and each move and the end of my turn are
/// sent to the opponent, whose moves and turn end arrive through PlayMultiplayer.
/// </summary>
public class PlayerInputMultiplayer : MonoBehaviour {

	public static PlayerInputMultiplayer _instance;

	private bool isPlayerSelected;
	public GameObject goPlayerSelected;
	// Taps are ignored while a piece jumps, so the jump keeps its piece.
	private bool isJumping;

	private void Awake () {
		_instance = this;
	}

	private void Update () {
		UserInput ();
	}

	// Player 0 plays the "Player2" pieces, as MyMultiplayer places them.
	private string MyPlayer () {
		if (PlayMultiplayer._instance.meInt == 0) {
			return "Player2";
		}
		return "Player1";
	}

	//Get Input from user
	private void UserInput () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Multiplayer");
		}

		if (Input.GetMouseButtonDown (0) && !isJumping && MyMultiplayer._instance.isMyTurn) {

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit)) {

				//Select Player
				if (hit.collider.name == MyPlayer ()) {

					goPlayerSelected = hit.collider.gameObject;
					isPlayerSelected = true;

					MyGameManagerMultiplayer._instance.ClearMoveEmpty ();
					MyGameManagerMultiplayer._instance.FindMyPad (hit.collider.gameObject);
					MyGameManagerMultiplayer._instance.ShowLines ();
				}

				//Moving the Player
				else if (hit.collider.tag == "Pad" && isPlayerSelected) {

					if (MyGameManagerMultiplayer._instance.CheckMove (hit.collider.gameObject)) {

						StartCoroutine (Move (hit.collider.gameObject));
					}
				}

				//Deselect the Player
				else {
					isPlayerSelected = false;
					goPlayerSelected = null;
					MyGameManagerMultiplayer._instance.ClearMoveEmpty ();
				}

			}
			//Deselect the Player
			else {

				isPlayerSelected = false;
				goPlayerSelected = null;
				MyGameManagerMultiplayer._instance.ClearMoveEmpty ();
			}
		}
	}

	IEnumerator Move (GameObject pad) {

		Send (goPlayerSelected.GetComponent<WhoIsMoving> ().iAm * 100 + int.Parse (pad.name.Substring (3)));

		if (!MyGameManagerMultiplayer._instance.isCircular) {

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			ChangeTurn ();

		} else {
			isJumping = true;

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", MyGameManagerMultiplayer._instance.midPad.transform.position.x, "z", MyGameManagerMultiplayer._instance.midPad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);
			isJumping = false;

			if (!CheckMoreEnemies (goPlayerSelected)) {
				ChangeTurn ();
			} else {

				MyGameManagerMultiplayer._instance.ClearMoveEmpty ();
				MyGameManagerMultiplayer._instance.FindMyPad (goPlayerSelected);
				MyGameManagerMultiplayer._instance.ShowLines ();
			}
		}

		yield return null;
	}

	//Checking if after attack Player have any enemies around him
	private bool CheckMoreEnemies (GameObject go) {

		FindMoreEnemies._instance.ClearMoveEmpty ();
		FindMoreEnemies._instance.FindMore (go);

		return FindMoreEnemies._instance.moveEnemyPads.Count > 0;
	}

	private void Send (int value) {
		float num = value;
		byte[] b = System.BitConverter.GetBytes (num);
		PlayMultiplayer._instance.SendMessage (true, PlayMultiplayer._instance.parti [PlayMultiplayer._instance.enemyInt].ParticipantId, b);
	}

	//My turn ends: 7000 tells the opponent
	private void ChangeTurn () {

		Send (7000);
		SetTurn (false);

		isPlayerSelected = false;
		goPlayerSelected = null;
		MyGameManagerMultiplayer._instance.ClearMoveEmpty ();
	}

	private void SetTurn (bool isMine) {
		MyMultiplayer._instance.isMyTurn = isMine;
		MyMultiplayer._instance.tmTurn [PlayMultiplayer._instance.meInt].text = isMine ? "Playing" : string.Empty;
		MyMultiplayer._instance.tmTurn [PlayMultiplayer._instance.enemyInt].text = isMine ? string.Empty : "Playing";
	}

	public void EnemyTurnDone () {
		SetTurn (true);
	}

	// The opponent's piece iAm goes to the pad; a piece it captured arrives as a message of its own.
	public void EnemyMove (int iAm, int pad) {
		Transform target = GameObject.Find ("Pad" + pad).transform;

		foreach (WhoIsMoving w in FindObjectsOfType<WhoIsMoving> ()) {
			if (w.iAm == iAm) {
				iTween.MoveTo (w.gameObject, iTween.Hash ("x", target.position.x, "z", target.position.z, "time", 0.5F));
			}
		}
	}
}
