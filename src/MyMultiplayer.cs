/*
 * Sets up a two-player match scene from the choices held in PlayMultiplayer._instance. Awake
 * publishes this component as the static instance; Start then runs only when PlayMultiplayer
 * exists. It spawns both character models at the tagged anchors, fills in names and portrait
 * sprites, and sets the first turn. meInt decides which side is the local player.
 */
using UnityEngine;

public class MyMultiplayer : MonoBehaviour {

	public TextMesh[]tmPlayer, tmTurn;
	public static MyMultiplayer _instance;
	public bool isMyTurn;
	public Sprite[] sprite;
	public SpriteRenderer srPlayer0, srPlayer1;
	public GameObject[] goPlayer;

	void Awake()
	{
		_instance = this;
	}
	void StartInitPlayers()
	{
		GameObject[] PlayerPosition = GameObject.FindGameObjectsWithTag ("Player");
		GameObject Ch_Me = goPlayer[PlayMultiplayer._instance.myCh];
		GameObject Ch_Enemy = goPlayer[PlayMultiplayer._instance.enemyCh];
		// Character indexes above 2 get scale 1.3 and the rest get 0.6; for example, myCh 3 gives
		// (1.3, 1.3, 1.3). The scale is set on the goPlayer entry itself, so the instantiated
		// copies inherit it.
		if(PlayMultiplayer._instance.myCh > 2)
		{
			Ch_Me.transform.localScale = Vector3.one * 1.3f;
		}
		else{
			Ch_Me.transform.localScale = Vector3.one * 0.6f;
		}
		if (PlayMultiplayer._instance.enemyCh > 2) {
			Ch_Enemy.transform.localScale = Vector3.one * 1.3f;
		}
		else
		{
			Ch_Enemy.transform.localScale = Vector3.one * 0.6f;
		}
		
		if (PlayMultiplayer._instance.meInt == 0) {
			
			foreach (GameObject PlayerPositions in PlayerPosition)
			{
				// Each object tagged "Player" must have a child, because its first child is used
				// as the spawn point and as the parent of the copy.
				GameObject PlayerPos = PlayerPositions.transform.GetChild (0).gameObject;
				
				// With meInt 0, the local character goes to the object named "Player2" and the
				// opponent's character goes to every other tagged object.
				if (PlayerPositions.name == "Player2") {
					
					
					GameObject go =  Instantiate (Ch_Me, PlayerPos.transform.position, PlayerPos.transform.rotation) as GameObject;
					go.transform.parent = PlayerPos.transform;
					
				} else {
					
					GameObject go =  Instantiate (Ch_Enemy, PlayerPos.transform.position, PlayerPos.transform.rotation) as GameObject;
					
					go.transform.parent = PlayerPos.transform;
					
				}
				
			}
			
		} else if (PlayMultiplayer._instance.meInt == 1) {
			foreach (GameObject PlayerPositions in PlayerPosition)
			{
				GameObject PlayerPos = PlayerPositions.transform.GetChild (0).gameObject;
				
				if (PlayerPositions.name == "Player1") {
					
					
					GameObject go= Instantiate (Ch_Me, PlayerPos.transform.position, PlayerPos.transform.rotation) as GameObject;
					go.transform.parent = PlayerPos.transform;
					
				} else {
					
					GameObject go =  Instantiate (Ch_Enemy, PlayerPos.transform.position, PlayerPos.transform.rotation)as GameObject;
					go.transform.parent = PlayerPos.transform;
					
				}
				
			}
		}
		
	}
	void Start()
	{
		if (PlayMultiplayer._instance != null) {
			StartInitPlayers ();
			// When meInt is 0, the slot 0 label and sprite show the local player; when meInt is 1,
			// they show the opponent. Sprite indexes match the goPlayer indexes.
			if (PlayMultiplayer._instance.meInt == 0) {
				
				tmPlayer [0].text = PlayMultiplayer._instance.name [0];
				tmPlayer [1].text = PlayMultiplayer._instance.EnemyName;
				srPlayer0.sprite = sprite [PlayMultiplayer._instance.myCh];
				srPlayer1.sprite = sprite [PlayMultiplayer._instance.enemyCh];
			} else if (PlayMultiplayer._instance.meInt == 1) {
				tmPlayer [0].text = PlayMultiplayer._instance.EnemyName;
				tmPlayer [1].text = PlayMultiplayer._instance.name [1];
				
				srPlayer0.sprite = sprite [PlayMultiplayer._instance.enemyCh];
				srPlayer1.sprite = sprite [PlayMultiplayer._instance.myCh];
			}
			// Only meInt 0 moves first. The turn labels are set the same way in both branches;
			// only isMyTurn differs.
			if (PlayMultiplayer._instance.meInt == 0) {
				isMyTurn = true;
				tmTurn [0].text = "Playing";
				tmTurn [1].text = string.Empty;
			} else {
				
				tmTurn [0].text = "Playing";
				tmTurn [1].text = string.Empty;
				isMyTurn = false;
			}
		}
	}
}
