/*
 * Runs a game of one human against AILogic: the human plays side 1 by tapping, and each turn of
 * side 2 goes to AILogic.AITurn. Taps are read only on turn 1, and only Player1 pieces can be
 * selected. Moves and captures take the same path through MyGameManagerAI and FindMoreEnemies,
 * where a capture that finds further targets keeps the turn with the human. ChangeTurn hands
 * control to the AI when side 1 finishes.
 */
using UnityEngine;
using System.Collections;

public class PlayerInputAI : MonoBehaviour {

	public static PlayerInputAI _instance;

	private bool isPlayerSelected;
	public GameObject goPlayerSelected;
	// Taps are ignored while a piece jumps, so the jump keeps its piece.
	private bool isJumping;

	public int whoIsPlaying;

	private void Awake () {
		_instance = this;
		// Picked in Awake as 1 or 2, since the int upper bound is excluded, so it is set before
		// any Start reads it.
		whoIsPlaying = Random.Range (1,3);
	}

	private void Start () {

		switch (whoIsPlaying) {
			case 1: 
				MyGameManagerAI._instance.tmPlayer1_playing.text = "Playing";
				MyGameManagerAI._instance.tmPlayer2_playing.text = string.Empty;
				break;

			case 2: 
				MyGameManagerAI._instance.tmPlayer1_playing.text = string.Empty;
				MyGameManagerAI._instance.tmPlayer2_playing.text = "Playing";
				// If side 2 goes first, the AI is asked to move at once.
				AILogic._instance.AITurn ();
				break;

		}
	}

	private void Update () {
		
		// During side 2's turn taps are not read at all.
		if (whoIsPlaying == 1) {
			UserInput ();
		}
	}

	//Get Input from user
	private void UserInput () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Multiplayer");
		}

		if (Input.GetMouseButtonDown (0) && !isJumping) {

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			//Check if we hit anything
			if (Physics.Raycast (ray, out hit)) {
				
				//Select Player
				if (hit.collider.name == "Player1" && whoIsPlaying == 1) {

					goPlayerSelected = hit.collider.gameObject;
					isPlayerSelected = true;

					MyGameManagerAI._instance.ClearMoveEmpty ();
					MyGameManagerAI._instance.FindMyPad (hit.collider.gameObject);
					MyGameManagerAI._instance.ShowLines ();


				}

				//Moving the Player
				else if (hit.collider.tag == "Pad" && isPlayerSelected) {

					// A pad that CheckMove rejects leaves the selection as it is.
					if (MyGameManagerAI._instance.CheckMove (hit.collider.gameObject)) {

						StartCoroutine (Move (hit.collider.gameObject));

					} 

				}

				//Deselect the Player
				else {
					isPlayerSelected = false;
					goPlayerSelected = null;
					MyGameManagerAI._instance.ClearMoveEmpty ();
				}

			} 
			//Deselect the Player
			else {

				isPlayerSelected = false;
				goPlayerSelected = null;
				MyGameManagerAI._instance.ClearMoveEmpty ();

			}
		}
	}

	//Move Player 
	IEnumerator Move (GameObject pad) {

		// On a plain move the turn passes as the tween starts, so AITurn runs while the human's
		// piece is still moving.
		if (!MyGameManagerAI._instance.isCircular) {

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			ChangeTurn ();
			
		} else {
			isJumping = true;

			// Both 0.5 second legs through midPad wait for their tween before the next step, and
			// only then is isJumping cleared.
			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", MyGameManagerAI._instance.midPad.transform.position.x, "z", MyGameManagerAI._instance.midPad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);
			isJumping = false;

			// With further targets the turn stays with the human and moves are shown again from
			// the landing pad.
			if (!CheckMoreEnemies (goPlayerSelected)) {
				ChangeTurn ();
			} else {

				MyGameManagerAI._instance.ClearMoveEmpty ();
				MyGameManagerAI._instance.FindMyPad (goPlayerSelected);
				MyGameManagerAI._instance.ShowLines ();

			}
		}

		yield return null;

	}

	//Checking if after attack Player have any enemies around him
	private bool CheckMoreEnemies (GameObject go) {

		// Clearing first means the count reflects only this search.
		FindMoreEnemies._instance.ClearMoveEmpty ();
		FindMoreEnemies._instance.FindMore (go);

		return FindMoreEnemies._instance.moveEnemyPads.Count > 0;
	}

	//Change Turn for playing
	private void ChangeTurn () {

		// Selection and highlights are reset before the switch, so they are already clear when
		// AITurn is called for side 2.
		isPlayerSelected = false;
		goPlayerSelected = null;
		MyGameManagerAI._instance.ClearMoveEmpty ();

		switch (whoIsPlaying) {
		case 1: 			
			MyGameManagerAI._instance.tmPlayer1_playing.text = string.Empty;
			MyGameManagerAI._instance.tmPlayer2_playing.text = "Playing";
			whoIsPlaying = 2;
			AILogic._instance.AITurn ();
			break;

		case 2: 			
			MyGameManagerAI._instance.tmPlayer1_playing.text = "Playing";
			MyGameManagerAI._instance.tmPlayer2_playing.text = string.Empty;
			whoIsPlaying = 1;
			break;
		}


	}
}
