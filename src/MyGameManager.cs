/*
 * Holds the board state for a game on one device. Every frame it rebuilds the list of empty pads
 * from each pad's occupancy check and tests both scores for 12. When a piece is selected,
 * FindMyPad copies the reachable and capturing pads that FindMoreEnemies finds and tints them;
 * ShowLines then draws a line through each piece that could be captured. CheckMove, called on a
 * tapped pad, decides between a plain move and a capture and removes and scores the captured
 * piece. ClearMoveEmpty undoes the highlights, lines and lists, so it belongs before each new
 * search.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board state for two players on one device: tracks empty pads, finds and highlights moves and
/// captures, keeps score and ends the game at 12.
/// </summary>
public class MyGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; subclasses keep their own typed _instance as well.
    /// </summary>
    public static MyGameManager _instance;

    public TextMesh tmPlayer1, tmPlayer2, tmPlayer1_playing, tmPlayer2_playing;
    public GameObject[] goPlayer;

    /// <summary>
    /// Collected once in Awake, so pads must exist before this object awakes.
    /// </summary>
    public Pads[] pads;
    public List<Transform> emptyPads = new List<Transform>();
    public List<Transform> moveEnemyPads = new List<Transform>();
    public List<Transform> moveEmptyPads = new List<Transform>();
    public List<Transform> enemyPads = new List<Transform>();

    /// <summary>
    /// Set by CheckMove: true when the last accepted move was a capture.
    /// </summary>
    public bool isCircular;
    /// <summary>
    /// When true, DeletePlayer only records the middle piece in findMid instead of removing it.
    /// </summary>
    bool find;
    public Transform findMid, midPad;
    public GameObject GoLine;

    /// <summary>
    /// The untinted pad colour, read from pad 0 at Start and used by ShowEmpty to clear highlights.
    /// </summary>
    Color col;
    public Color Tint;

    protected int player1_Score;
    protected int player2_Score;

    protected virtual void Awake()
    {
        _instance = this;
        pads = FindObjectsOfType<Pads>();
    }

    void Start()
    {
        col = pads[0].renderer.material.GetColor("_TintColor");
        StartInitPlayers();
    }

    /// <summary>
    /// Puts the characters chosen before the game ("me" for Player1, "android" for Player2) on
    /// the pieces, scaled as MyMultiplayer does online.
    /// </summary>
    void StartInitPlayers()
    {
        // The stored indices choose prefabs from goPlayer; indices above 2 are scaled 1.3, the
        // others 0.6, so index 4 gets 1.3 and index 1 gets 0.6.
        GameObject Ch_Player1 = goPlayer[PlayerPrefs.GetInt("me")];
        GameObject Ch_Player2 = goPlayer[PlayerPrefs.GetInt("android")];
        Ch_Player1.transform.localScale = Vector3.one * (PlayerPrefs.GetInt("me") > 2 ? 1.3f : 0.6f);
        Ch_Player2.transform.localScale = Vector3.one * (PlayerPrefs.GetInt("android") > 2 ? 1.3f : 0.6f);

        foreach (GameObject PlayerPositions in GameObject.FindGameObjectsWithTag("Player"))
        {
            Transform PlayerPos = PlayerPositions.transform.GetChild(0);
            GameObject ch = PlayerPositions.name == "Player1" ? Ch_Player1 : Ch_Player2;
            // Each of the 24 pieces gets its own copy of its side's character, parented to the
            // piece's first child so it moves with it.
            GameObject go = Instantiate(ch, PlayerPos.position, PlayerPos.rotation) as GameObject;
            go.transform.parent = PlayerPos;
        }
    }

    void Update()
    {
        CheckPads();
        CheckGameOver();
    }

    protected virtual void CheckGameOver()
    {
        // The two checks are independent; each side has twelve pieces, so 12 means all the other
        // side's pieces are gone.
        if (player1_Score == 12)
        {
            GameOver._instance.SetGameOver("Player1 Wins");
        }

        if (player2_Score == 12)
        {
            GameOver._instance.SetGameOver("Player2 Wins");
        }
    }

    void CheckPads()
    {
        // Rebuilt from scratch each frame, so it always reflects the latest occupancy.
        emptyPads.Clear();
        foreach (Pads pad in pads)
        {
            pad.ForceCheckColliders();

            if (!pad.isPlayerOnPad)
            {
                emptyPads.Add(pad.transform);
            }
        }
    }

    /// <summary>
    /// The piece that is moving now; its captures are drawn and made from its pad.
    /// </summary>
    protected virtual GameObject Mover()
    {
        return PlayerInput._instance.goPlayerSelected;
    }

    /// <summary>
    /// FindMoreEnemies holds the search along the lines and rings for this scene's mover.
    /// </summary>
    public virtual void FindMyPad(GameObject go)
    {
        // Only moveEmptyPads is cleared here; the other two lists append, so ClearMoveEmpty must
        // run first, as PlayerInputMultiplayer does before each FindMyPad.
        moveEmptyPads.Clear();
        FindMoreEnemies._instance.ClearMoveEmpty();
        FindMoreEnemies._instance.FindMore(go);
        moveEmptyPads.AddRange(FindMoreEnemies._instance.moveEmptyPads);
        moveEnemyPads.AddRange(FindMoreEnemies._instance.moveEnemyPads);
        enemyPads.AddRange(FindMoreEnemies._instance.enemyPads);
        ShowEmpty();
    }

    void ShowEmpty()
    {
        // All pads go back to col first, so highlights from an earlier selection disappear.
        foreach (Pads pad in pads)
        {
            pad.renderer.material.SetColor("_TintColor", col);
        }

        foreach (Transform trans in moveEmptyPads)
        {
            trans.renderer.material.SetColor("_TintColor", Tint);
        }

        foreach (Transform trans in moveEnemyPads)
        {
            trans.renderer.material.SetColor("_TintColor", Tint);
        }
    }

    public void ShowLines()
    {
        for (int i = 0; i < moveEnemyPads.Count; i++)
        {
            // With find set, DeleteEnemyPad only finds the piece between the mover and this
            // landing pad and leaves it in findMid; the line then runs mover, middle piece,
            // landing pad.
            find = true;
            DeleteEnemyPad(moveEnemyPads[i].gameObject);

            GameObject go = (GameObject)Instantiate(GoLine);
            LineRenderer lr = go.GetComponent<LineRenderer>();
            lr.SetPosition(0, Mover().transform.position);
            lr.SetPosition(1, findMid.position);
            lr.SetPosition(2, moveEnemyPads[i].position);
        }
    }

    public void HideLines()
    {
        foreach (LineRenderer lr in FindObjectsOfType<LineRenderer>())
        {
            Destroy(lr.gameObject);
        }
    }

    public void ClearMoveEmpty()
    {
        // Clears all three lists, destroys every line in the scene and resets pad tints.
        moveEmptyPads.Clear();
        moveEnemyPads.Clear();
        enemyPads.Clear();
        HideLines();
        ShowEmpty();
    }

    public bool CheckMove(GameObject go)
    {
        // Plain moves are checked first, so a pad in both lists counts as a plain move.
        if (moveEmptyPads.Contains(go.transform))
        {
            isCircular = false;
            return true;
        }

        if (moveEnemyPads.Contains(go.transform))
        {
            isCircular = true;
            // find is cleared so this time the middle piece is removed and scored.
            find = false;
            DeleteEnemyPad(go);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Finds the piece between the mover and the landing pad go, then removes it, or with find
    /// set only records it in findMid.
    /// </summary>
    void DeleteEnemyPad(GameObject go)
    {
        // Pad names carry their number, so "Pad17" gives 17.
        int pClicked = int.Parse(go.name.Substring(3));
        // Stays -1 when no pad holds the mover.
        int pPlayer = -1;

        foreach (Pads pad in pads)
        {
            pad.ForceCheckColliders();

            // Mover is virtual; the AI subclass returns the computer's piece on its turn.
            if (pad.isPlayerOnPad && pad.go == Mover())
            {
                pPlayer = int.Parse(pad.name.Substring(3));
            }
        }

        // The four A arrays are searched as straight lines and the three C arrays as rings that
        // wrap around.
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.A1, false);
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.A2, false);
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.A3, false);
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.A4, false);

        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.C1, true);
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.C2, true);
        DeleteEnemyPad(pClicked, pPlayer, LiteralsData.C3, true);
    }

    /// <summary>
    /// The mover stands two places from the landing pad on this line or ring; a ring wraps.
    /// </summary>
    void DeleteEnemyPad(int pClicked, int pPlayer, int[] A, bool isRing)
    {
        for (int i = 0; i < A.Length; i++)
        {
            if (pClicked == A[i])
            {
                // Both directions along the line or ring are tried from the landing pad.
                for (int step = -1; step <= 1; step += 2)
                {
                    int mid = i + step;
                    int far = i + 2 * step;

                    if (isRing)
                    {
                        // Ring example: with 8 entries and the landing pad at index 0, step -1
                        // gives mid (-1+8)%8 = 7 and far (-2+8)%8 = 6, so a mover on A[6] captures
                        // the piece on A[7].
                        mid = (mid + A.Length) % A.Length;
                        far = (far + A.Length) % A.Length;
                    }

                    // On a straight line nothing wraps: landing at index 1 with step -1 gives far
                    // -1, which this check rejects.
                    if (far > -1 && far < A.Length && A[far] == pPlayer)
                    {
                        DeletePlayer(A[mid]);
                    }
                }
            }
        }
    }

    void DeletePlayer(int pos)
    {
        foreach (Pads pad in pads)
        {
            // Pads are matched by name, "Pad" plus the number.
            if (pad.name == "Pad" + pos)
            {
                pad.ForceCheckColliders();

                if (pad.isPlayerOnPad)
                {
                    // In find mode only findMid is set; nothing is destroyed or scored.
                    if (find)
                    {
                        findMid = pad.go.transform;
                    }

                    else
                    {
                        // A captured Player2 piece scores for player 1; any other piece scores for
                        // player 2.
                        if (pad.playerName == "Player2")
                        {
                            player1_Score += 1;
                        }

                        else
                        {
                            player2_Score += 1;
                        }

                        // midPad is set before Destroy and holds the removed piece's transform.
                        midPad = pad.go.transform;
                        Destroy(pad.go);
                        // Both score texts are rewritten after each capture.
                        tmPlayer1.text = string.Empty + player1_Score;
                        tmPlayer2.text = string.Empty + player2_Score;
                    }
                }
            }
        }
    }
}
