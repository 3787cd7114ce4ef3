/*
 * Reads mouse taps in a two-player board game and lets only the side whose turn it is select a
 * piece and move it to a pad. A selection goes to MyGameManager, which clears old highlights,
 * finds the piece's pad and shows its moves. A tap on a pad that CheckMove accepts starts the Move
 * coroutine. A capture jumps through midPad, and if FindMoreEnemies finds further targets the same
 * side keeps the piece; otherwise ChangeTurn swaps whoIsPlaying and the "Playing" labels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerInput : MonoBehaviour {

	public static PlayerInput _instance;

	private bool isPlayerSelected;
	public GameObject goPlayerSelected;
	// Taps are ignored while a piece jumps, so the jump keeps its piece.
	private bool isJumping;

	/// <summary>
	/// Holds 1 or 2, the side whose pieces may be selected.
	/// </summary>
	public int whoIsPlaying;

	private void Awake () {
		_instance = this;
	}

	private void Start () {

		// Random.Range with int arguments excludes the upper bound, so the first side is 1 or 2.
		whoIsPlaying = Random.Range (1,3);

		switch (whoIsPlaying) {
			case 1: 
				MyGameManager._instance.tmPlayer1_playing.text = "Playing";
				MyGameManager._instance.tmPlayer2_playing.text = string.Empty;
				break;

			case 2: 
				MyGameManager._instance.tmPlayer1_playing.text = string.Empty;
				MyGameManager._instance.tmPlayer2_playing.text = "Playing";
				break;

		}
	}

	private void Update () {
		UserInput ();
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
				if (hit.collider.name == "Player1" && whoIsPlaying == 1 || hit.collider.name == "Player2" && whoIsPlaying == 2) {

					goPlayerSelected = hit.collider.gameObject;
					isPlayerSelected = true;

					// Old highlights are cleared before the new piece's moves are shown, so moves
					// from an earlier selection do not remain.
					MyGameManager._instance.ClearMoveEmpty ();
					MyGameManager._instance.FindMyPad (hit.collider.gameObject);
					MyGameManager._instance.ShowLines ();


				}

				//Moving the Player
				else if (hit.collider.tag == "Pad" && isPlayerSelected) {

					// If CheckMove rejects the pad, the tap does nothing and the piece stays
					// selected.
					if (MyGameManager._instance.CheckMove (hit.collider.gameObject)) {

						StartCoroutine (Move (hit.collider.gameObject));
							
					} 
					
				}

				//Deselect the Player
				else {
					isPlayerSelected = false;
					goPlayerSelected = null;
					MyGameManager._instance.ClearMoveEmpty ();
				}

			} 
			//Deselect the Player
			else {

				isPlayerSelected = false;
				goPlayerSelected = null;
				MyGameManager._instance.ClearMoveEmpty ();

			}
		}
	}



	IEnumerator Move (GameObject pad) {
		
		// A plain move starts the tween and changes turn at once, without waiting for the tween to
		// end.
		if (!MyGameManager._instance.isCircular) {

		iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			ChangeTurn ();
			
		} else {
			isJumping = true;
							
			// Each leg waits out its 0.5 second tween, so the second leg starts only after the
			// piece reaches midPad.
			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", MyGameManager._instance.midPad.transform.position.x, "z", MyGameManager._instance.midPad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);

			iTween.MoveTo (goPlayerSelected, iTween.Hash ("x", pad.transform.position.x, "z", pad.transform.position.z, "time", 0.5F));
			yield return new WaitForSeconds (0.5f);
			isJumping = false;

			// With more targets the same side keeps the piece selected and its moves are shown
			// from the landing pad, so it can jump again.
			if (!CheckMoreEnemies (goPlayerSelected)) {
				ChangeTurn ();
			} else {

				MyGameManager._instance.ClearMoveEmpty ();
				MyGameManager._instance.FindMyPad (goPlayerSelected);
				MyGameManager._instance.ShowLines ();

			}
		}

		yield return null;

	}

	//Checking if after attack Player have any enemies around him
	private bool CheckMoreEnemies (GameObject go) {

		// Earlier results are cleared first, so the count holds only pads found from this piece.
		FindMoreEnemies._instance.ClearMoveEmpty ();
		FindMoreEnemies._instance.FindMore (go);
	
		return FindMoreEnemies._instance.moveEnemyPads.Count > 0;
	}

	//Change turns for playing
	private void ChangeTurn () {

		switch (whoIsPlaying) {
		case 1: 			
			MyGameManager._instance.tmPlayer1_playing.text = string.Empty;
			MyGameManager._instance.tmPlayer2_playing.text = "Playing";
			whoIsPlaying = 2;
			break;

		case 2: 			
			MyGameManager._instance.tmPlayer1_playing.text = "Playing";
			MyGameManager._instance.tmPlayer2_playing.text = string.Empty;
			whoIsPlaying = 1;
			break;
		}

		// The selection is dropped after the switch, so the next side starts with nothing
		// highlighted.
		isPlayerSelected = false;
		goPlayerSelected = null;
		MyGameManager._instance.ClearMoveEmpty ();

	}
}
