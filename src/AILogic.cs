/*
 * Runs the computer player's turn for the pieces named "Player2". AITurn empties the lists and
 * starts a coroutine that waits, gathers the pieces, and asks MyGameManagerAI.FindMyPad about each
 * one in turn. AddWhoCanKill and AddWhoCanMove record results against whichever piece
 * AIPlayerSelected holds at that moment. A capture is always preferred to a plain move. On a
 * circular board, a piece that lands with more enemies in reach captures again before the turn
 * passes back to player 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AILogic : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it refers to the most recently woken AILogic.
	/// </summary>
	public static AILogic _instance;
	public GameObject AIPlayerSelected;
	public List<GameObject> AIPlayers = new List<GameObject>();
	/// <summary>
	/// The piece lists and the pad lists are parallel: the piece at index i pairs with the pad at
	/// the same index in the matching list.
	/// </summary>
	public List<GameObject> AIPlayersWhoCanKill = new List<GameObject>();
	public List<GameObject> AIPlayersWhoCanMove = new List<GameObject>();
	public List<GameObject> AIPlayersWhoCanKillPads = new List<GameObject>();
	public List<GameObject> AIPlayersWhoCanMovePads = new List<GameObject>();
	// Use this for initialization
	void Awake () {
		_instance = this;
	}
	public void AITurn () {
		AIPlayers.Clear();
		ClearAll();
		StartCoroutine(Find());
	}
	IEnumerator Find(){
		// Waits 1.5 seconds before the computer acts.
		yield return new WaitForSeconds(1.5f);
		FindAIPlayers();
		FindWhoCanKillOrMove();
		Move_KillOrMove();
	}
	/*
	 * Finds the AI players
	 */
	void FindAIPlayers () {
		foreach(var v in GameObject.FindGameObjectsWithTag("Player")){
			if (v.name=="Player2"){
				AIPlayers.Add(v);
			}
		}
	}
	/*
	 * Finds which AI players can move or kill
	 */
	void FindWhoCanKillOrMove () {
		foreach (var v in AIPlayers)
		{	
			// This must be set before FindMyPad, because AddWhoCanKill and AddWhoCanMove store
			// AIPlayerSelected as the piece that owns the reported pad.
			AIPlayerSelected = v;
			MyGameManagerAI._instance.ClearMoveEmpty();	
			MyGameManagerAI._instance.FindMyPad(v);
		}
	}
	/*
	 * When an enemy can be killed, this function is called from the MyGameManagerAI script
	 */
	public void AddWhoCanKill (GameObject pad){
		AIPlayersWhoCanKill.Add(AIPlayerSelected);
		AIPlayersWhoCanKillPads.Add(pad);
	}
	/*
	 * When an enemy can only be moved, this function is called from the MyGameManagerAI script
	 */
	public void AddWhoCanMove (GameObject pad){
		AIPlayersWhoCanMove.Add(AIPlayerSelected);
		AIPlayersWhoCanMovePads.Add(pad);
	}
	/*
	 * Start the kill function if a kill is possible, otherwise start the move function
	 */
	void Move_KillOrMove () {
		if (AIPlayersWhoCanKill.Count!=0){
			Kill();
		}
		else {
			Move();
		}
	}
	void Kill () {
		if (AIPlayersWhoCanKill.Count!=0) {
			// The integer overload excludes the upper bound, so a count of 3 picks index 0, 1 or
			// 2.
			AIPlayerSelected = AIPlayersWhoCanKill[UnityEngine.Random.RandomRange(0,AIPlayersWhoCanKill.Count)];
			MyGameManagerAI._instance.ClearMoveEmpty();	
			// The lists are emptied and refilled for this piece alone, so the pads looped over
			// below belong only to it.
			ClearAll();
			MyGameManagerAI._instance.FindMyPad(AIPlayerSelected);

			foreach(var v in AIPlayersWhoCanKillPads){
				// The first pad that CheckMove accepts is used, and the loop stops there.
				if (MyGameManagerAI._instance.CheckMove(v)){
					StartCoroutine(Move(v)); 
					return;
				}
			}
		}
	}
	void Move () {
		// A blocked computer passes the turn back.
		if (AIPlayersWhoCanMove.Count==0) {
			ChangeTurn();
			return;
		}
		AIPlayerSelected = AIPlayersWhoCanMove[UnityEngine.Random.RandomRange(0,AIPlayersWhoCanMove.Count)];
		MyGameManagerAI._instance.ClearMoveEmpty();
		ClearAll();
		MyGameManagerAI._instance.FindMyPad(AIPlayerSelected);

		foreach(var v in AIPlayersWhoCanMovePads){
			if (MyGameManagerAI._instance.CheckMove(v)){
				StartCoroutine(Move(v)); 
				return;
			}
		}
	}
	/*
	 * Tween movements towards the enemy pads and also check if a new kill is possible
	 */
	IEnumerator Move (GameObject pad) {
		if (!MyGameManagerAI._instance.isCircular){
			// The turn changes straight away, while the 0.5 second tween is still running, and no
			// follow-up capture is checked.
			iTween.MoveTo(AIPlayerSelected, iTween.Hash("x",pad.transform.position.x,
			                                            "z",pad.transform.position.z,
			                                            "time", 0.5f));
			ChangeTurn();

		}
		else {
			// The piece moves in two legs: first to midPad, then to the target. Each wait matches
			// the 0.5 second tween time.
			iTween.MoveTo(AIPlayerSelected, iTween.Hash("x",MyGameManagerAI._instance.midPad.transform.position.x,
			                                            "z",MyGameManagerAI._instance.midPad.transform.position.z,
			                                            "time", 0.5f));
			yield return new WaitForSeconds(.5f);
			iTween.MoveTo(AIPlayerSelected, iTween.Hash("x",pad.transform.position.x,
			                                            "z",pad.transform.position.z,
			                                            "time", 0.5f));
			yield return new WaitForSeconds(.5f);

			// If more enemies are in reach from the new position, the lists are rebuilt for this
			// piece and Kill runs again, chaining captures.
			if (CheckMoreEnemies(AIPlayerSelected)){
				MyGameManagerAI._instance.ClearMoveEmpty();
				ClearAll();
				MyGameManagerAI._instance.FindMyPad(AIPlayerSelected);
				Kill();
			}
			else {
				ChangeTurn();
			}
		}
		yield return null;
	}

	bool CheckMoreEnemies (GameObject go) {
		FindMoreEnemies._instance.ClearMoveEmpty();
		FindMoreEnemies._instance.FindMore(go);
		
		return FindMoreEnemies._instance.moveEnemyPads.Count > 0;
	}

	void ChangeTurn(){
		AIPlayerSelected = null;
		MyGameManagerAI._instance.ClearMoveEmpty();
		MyGameManagerAI._instance.tmPlayer1_playing.text = "Playing";
		MyGameManagerAI._instance.tmPlayer2_playing.text = String.Empty;
		// Setting this to 1 returns control to the human player. The label texts above show the
		// same change.
		PlayerInputAI._instance.whoIsPlaying = 1;
	}
	void ClearAll () {
		AIPlayersWhoCanKill.Clear();
		AIPlayersWhoCanMove.Clear();
		AIPlayersWhoCanKillPads.Clear();
		AIPlayersWhoCanMovePads.Clear();
	}
}
