/*
 * Runs the board for a networked two-player match. Every frame it rebuilds emptyPads from each
 * pad's collider check and tests both scores for 12. FindMyPad fills and tints the move and
 * capture targets for the selected piece, and ShowLines previews each capture. CheckMove validates
 * a click against those targets; on a capture, DeletePlayer removes the jumped piece, scores it
 * and sends its id to the other participant. The find flag decides whether DeletePlayer only
 * records the jumped piece or actually captures it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGameManagerMultiplayer : MonoBehaviour 
{
    public static MyGameManagerMultiplayer _instance;
    #region Definitions

    public TextMesh tmPlayer0, tmPlayer1;

    #region Containers

    /// <summary>
    /// Filled once in Awake from every Pads object in the scene, in whatever order
    /// FindObjectsOfType returns.
    /// </summary>
    public Pads[] pads;
    /// <summary>
    /// After a capture this array is replaced by an empty one a slot shorter, so from then on only
    /// its Length carries meaning.
    /// </summary>
    public GameObject[] players;
    public List<Transform> emptyPads = new List<Transform>();
    public List<Transform> moveEnemyPads = new List<Transform>();
    public List<Transform> moveEmptyPads = new List<Transform>();
    public List<Transform> enemyPads = new List<Transform>();
    #endregion

    #region Circular

    /// <summary>
    /// Set by CheckMove: false after a plain move, true after a capture.
    /// </summary>
    public bool isCircular;
    /// <summary>
    /// True while ShowLines is previewing, so DeletePlayer stores the jumped piece in findMid
    /// instead of removing it. CheckMove sets it false before a real capture.
    /// </summary>
    bool find;
    public Transform findMid, midPad;
    public  GameObject GoLine;

    #endregion

    #region Tint
    /// <summary>
    /// Starting tint, read from the first pad in Start. ShowEmpty reapplies it to every pad to
    /// clear highlights.
    /// </summary>
    Color col;
    public Color Tint;
    #endregion

    #region Score

    /// <summary>
    /// Each score counts captures; the side that reaches 12 ends the match.
    /// </summary>
    int player0_Score;
    int player1_Score;

    #endregion

    #endregion

    #region Code Logic

    #region Awake Method

    void Awake()
    {
        _instance = this;

        pads = FindObjectsOfType<Pads>();
    }

    #endregion

    #region Start Method

    void Start()
    {
        players = GameObject.FindGameObjectsWithTag("Player");
        col = pads[0].renderer.material.GetColor("_TintColor");
    }

    #endregion

    #region Update Method
    void Update()
    {
        // CheckEmpty matches only against emptyPads, so targets reflect the occupancy seen in the
        // latest Update.
        CheckPads();
        CheckGameOver();
    }
    #endregion

    #region Check Game Over

    void CheckGameOver()
    {
        // Checked every frame, but SetGameOver ignores repeats, so the first result shown stays.
        // meInt tells which side this device plays: a score of 12 for player0 means Victory only
        // when meInt is 0.
        if (player0_Score == 12)
        {
            if (PlayMultiplayer._instance.meInt == 0)
            {
                GameOver._instance.SetGameOver("Victory");
            }

            else
            {
                GameOver._instance.SetGameOver("Defeat");
            }
        }


        if (player1_Score == 12)
        {
            if (PlayMultiplayer._instance.meInt == 1)
            {
                GameOver._instance.SetGameOver("Victory");
            }

            else
            {
                GameOver._instance.SetGameOver("Defeat");
            }
        }
    }

    #endregion

    #region Calculations
    int CalPlayersOn()
    {
        int i = 0;
        foreach (Pads pad in pads)
        {
            if (pad.isPlayerOnPad)
            {
                i++;
            }
        }

        return i;
    }
    #endregion


    #region Check Pads
    void CheckPads()
    {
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
    #endregion

    #region Find My Pad

    public void FindMyPad(GameObject go)
    {
        // Only moveEmptyPads is cleared here. moveEnemyPads and enemyPads keep earlier entries
        // until ClearMoveEmpty.
        moveEmptyPads.Clear();
        
        foreach (Pads pad in pads)
        {
            pad.ForceCheckColliders();
            if (go == pad.go)
            {
                int i = int.Parse(pad.name.Substring(3));
                FindA(i); 
                FindC(i);  
                ShowEmpty();
            }
        }
    }

    #region Find ArrayA
    void FindA(int pos)
    {
        #region Array A1
        for (int j = 0; j < LiteralsData.A1.Length; j++)
        {
            if (pos == LiteralsData.A1[j])
            {
                FindA_Logic(j, LiteralsData.A1); 
            }
        }
        #endregion

        #region Array A2
        for (int j = 0; j < LiteralsData.A2.Length; j++)
        {
            if (pos == LiteralsData.A2[j])
            {
                FindA_Logic(j, LiteralsData.A2);
            }
        }
        #endregion

        #region Array A3
        for (int j = 0; j < LiteralsData.A3.Length; j++)
        {
            if (pos == LiteralsData.A3[j])
            {
                FindA_Logic(j, LiteralsData.A3);
            }
        }
        #endregion

        #region Array A4
        for (int j = 0; j < LiteralsData.A4.Length; j++)
        {
            if (pos == LiteralsData.A4[j])
            {
                FindA_Logic(j, LiteralsData.A4);
            }
        }
        #endregion
    }

    /// <summary>
    /// Straight-line neighbours without wrapping. In A2 = {23,15,7,0,3,11,19}, a piece on 3 (index
    /// 4) checks 0 and 11. If 11 holds an opponent, 19 is a landing candidate.
    /// </summary>
    void FindA_Logic(int i, int[] A)
    {
        int right = i + 1;
        int left = i - 1;

        #region check right
        if (right < A.Length)
        {
            int pos = A[right];

            CheckEmpty(pos, false);

            if (CheckEnemy(pos))
            {
                int right2 = right + 1;

                if (right2 < A.Length)
                {
                    int pos2 = A[right2];

                    CheckEmpty(pos2, true);
                }
            }
        }
        #endregion

        #region check left
        if (left > -1)
        {
            int pos = A[left];

            CheckEmpty(pos, false);

            if (CheckEnemy(pos))
            {
                int left2 = left - 1;

                if (left2 > -1)
                {
                    int pos2 = A[left2];

                    CheckEmpty(pos2, true);
                }
            }
        }
        #endregion
    }
    #endregion

    #region FindArrayC
    void FindC(int pos)
    {
        #region Array C1
        for (int j = 0; j < LiteralsData.C1.Length; j++)
        {
            if (pos == LiteralsData.C1[j])
            {
                FindC_Logic(j, LiteralsData.C1);
            }
        }
        #endregion

        #region Array C2
        for (int j = 0; j < LiteralsData.C2.Length; j++)
        {
            if (pos == LiteralsData.C2[j])
            {
                FindC_Logic(j, LiteralsData.C2);
            }
        }
        #endregion
        
        #region Array C3
        for (int j = 0; j < LiteralsData.C3.Length; j++)
        {
            if (pos == LiteralsData.C3[j])
            {
                FindC_Logic(j, LiteralsData.C3);
            }
        }
        #endregion
    }

    /// <summary>
    /// Ring neighbours with wrap-around. In C2 = {9..16}, a piece on 9 (index 0) checks 10 on the
    /// right and 16 on the left, with 11 and 15 as landing candidates beyond them.
    /// </summary>
    void FindC_Logic(int i, int[] C)
    {
        int right = i + 1;
        int left = i - 1;

        #region check right
        if (right > C.Length - 1)
        {
            right = 0;
        }

        int pos = C[right];

        CheckEmpty(pos, false);

        if (CheckEnemy(pos))
        {
            int right2 = right + 1;

            if (right2 > C.Length - 1)
            {
                right2 = 0;
            }

            int pos2 = C[right2];

            CheckEmpty(pos2, true);
        }
        #endregion

        #region check left
        if (left < 0)
        {
            left = C.Length - 1;
        }

        int pos3 = C[left];

        CheckEmpty(pos3, false);

        if (CheckEnemy(pos3))
        {
            int left2 = left - 1;

            if (left2 < 0)
            {
                left2 = C.Length - 1;
            }

            int pos4 = C[left2];

            CheckEmpty(pos4, true);
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Only pads in the latest emptyPads qualify. isEnemy chooses between plain-move targets and
    /// post-jump landing pads.
    /// </summary>
    void CheckEmpty(int pos, bool isEnemy)
    {
        foreach (Transform trans in emptyPads)
        {
            int i = int.Parse(trans.name.Substring(3));
            if (i == pos)
            {    
                if (!isEnemy)
                {
                    moveEmptyPads.Add(trans);
                }

                else
                {
                    moveEnemyPads.Add(trans);
                }
            }
        }
    }

    /// <summary>
    /// The opponent is fixed by meInt: with 0 only pieces whose playerName is "Player1" count, and
    /// with 1 only "Player2". Any other meInt finds no opponent. The first match is recorded in
    /// enemyPads and ends the search.
    /// </summary>
    bool CheckEnemy(int pos)
    {
        players = GameObject.FindGameObjectsWithTag("Player");
        foreach (Pads pad in pads)
        {
            if(pad.name == "Pad" + pos)
            {
                pad.ForceCheckColliders();
                if (pad.isPlayerOnPad)
                { 
                    if(PlayMultiplayer._instance.meInt == 0)
                    {
                        if(pad.playerName == "Player1")
                        {
                            enemyPads.Add(pad.go.transform);
                            return true;
                        }
                    }

                    else if (PlayMultiplayer._instance.meInt == 1)
                    {
                        if (pad.playerName == "Player2")
                        {
                            enemyPads.Add(pad.go.transform);
                            return true;
                        }
                    }  
                }
            }
        }

        return false;
    }

    #endregion

    #region Show Empty

    /// <summary>
    /// All pads are reset to col first, so tints from an earlier selection disappear before the new
    /// targets are tinted.
    /// </summary>
    void ShowEmpty()
    {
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

    #endregion

    #region Show Lines

    /// <summary>
    /// For each capture landing pad, find is raised and DeleteEnemyPad runs in preview mode, which
    /// sets findMid to the piece that would be jumped. That must happen first, because the line is
    /// then drawn from the selected piece through findMid to the landing pad.
    /// </summary>
    public void ShowLines()
    {
        for (int i = 0; i < moveEnemyPads.Count; i++)
        {
            find = true;

            DeleteEnemyPad(moveEnemyPads[i].gameObject);

            // Each call makes new line objects. They last until HideLines, directly or through
            // ClearMoveEmpty, destroys every LineRenderer in the scene.
            GameObject go = (GameObject)Instantiate(GoLine);

            LineRenderer lr = go.GetComponent<LineRenderer>();

            lr.SetPosition(0, PlayerInputMultiplayer._instance.goPlayerSelected.transform.position);
            lr.SetPosition(1, findMid.position);
            lr.SetPosition(2, moveEnemyPads[i].position);

        }
    }

    #endregion

    #region Hide Lines

    public void HideLines()
    {
        foreach (LineRenderer lr in FindObjectsOfType<LineRenderer>())
        {
            Destroy(lr.gameObject);
        }
    }

    #endregion

    #region Clear Move Empty

    public void ClearMoveEmpty()
    {
        moveEmptyPads.Clear();
        moveEnemyPads.Clear();
        enemyPads.Clear();
        HideLines();
        ShowEmpty();
    }

    #endregion

    #region Check Move 

    /// <summary>
    /// Matches the clicked object against the targets by exact x and z equality, ignoring y. Plain
    /// targets are checked first. A capture target lowers find so that DeleteEnemyPad removes the
    /// jumped piece. Returns false when the click matches no target.
    /// </summary>
    public bool CheckMove(GameObject go)
    {
        foreach (Transform trans in moveEmptyPads)
        {
            if (go.transform.position.x == trans.position.x)
            {
                if (go.transform.position.z == trans.position.z)
                {
                    isCircular = false;
                    return true;
                }
            }
        }

        foreach (Transform trans in moveEnemyPads)
        {
            if (go.transform.position.x == trans.position.x)
            {
                if (go.transform.position.z == trans.position.z)
                {
                    isCircular = true;
                    find = false;
                    DeleteEnemyPad(go);
                    return true;
                }
            }
        }

        return false;
    }

    #endregion

    #region Delete Pads
    /// <summary>
    /// Finds the number of the landing pad at go's x and z, and the number of the pad under the
    /// selected piece. It then tests every line and ring for the pattern selected piece, jumped
    /// piece, landing pad. Either number stays -1 when not found; no array holds -1, so nothing is
    /// removed.
    /// </summary>
    void DeleteEnemyPad(GameObject go)
    {
        int pClicked = -1;
        int pPlayer = -1;

        foreach (Transform trans in moveEnemyPads)
        {
            if (go.transform.position.x == trans.position.x)
            {
                if (go.transform.position.z == trans.position.z)
                {
                    pClicked = int.Parse(trans.name.Substring(3));
                }
            }
        }

        foreach (Pads pad in pads)
        {
            pad.ForceCheckColliders();

            if (pad.isPlayerOnPad)
            {
                if (pad.go == PlayerInputMultiplayer._instance.goPlayerSelected)
                {
                    pPlayer = int.Parse(pad.name.Substring(3));
                }
            }
        }

        DeleteEnemyPadA_Logic(pClicked, pPlayer, LiteralsData.A1);
        DeleteEnemyPadA_Logic(pClicked, pPlayer, LiteralsData.A2);
        DeleteEnemyPadA_Logic(pClicked, pPlayer, LiteralsData.A3);
        DeleteEnemyPadA_Logic(pClicked, pPlayer, LiteralsData.A4);

        DeleteEnemyPadC_Logic(pClicked, pPlayer, LiteralsData.C1);
        DeleteEnemyPadC_Logic(pClicked, pPlayer, LiteralsData.C2);
        DeleteEnemyPadC_Logic(pClicked, pPlayer, LiteralsData.C3);
    }

    /// <summary>
    /// Removes the piece between when the selected piece sits exactly two places from the landing
    /// pad in this line. In A1, landing on 17 (index 0) with the piece on 1 (index 2) removes the
    /// one on 9 (index 1).
    /// </summary>
    void DeleteEnemyPadA_Logic(int pClicked, int pPlayer, int[] A)
    {
        for (int i = 0; i < A.Length; i++)
        {
            if (pClicked == A[i])
            {
                int right = i + 2;
                if (right < A.Length)
                {
                    if (A[right] == pPlayer)
                    {
                        DeletePlayer(A[right - 1]);
                    }
                }

                int left = i - 2;
                if (left > -1)
                {
                    if (A[left] == pPlayer)
                    {
                        DeletePlayer(A[left + 1]);
                    }
                }
            }
        }
    }

    void DeleteEnemyPadC_Logic(int pClicked, int pPlayer, int[] C)
    {
        for(int i = 0; i < C.Length; i ++)
        {
            if(pClicked == C[i]) // found clicked one
            {
                #region Check Right
                int right = i + 2;

                // Indices past the end wrap: with length 8, an i + 2 of 8 becomes 0 and 9 becomes
                // 1.
                if(right == C.Length)
                {
                    right = 0;
                }
                else if(right == C.Length+1)
                {
                    right = 1;
                }

                if(C[right] == pPlayer)
                {
                    // When the piece's index wrapped to 0, the pad between is the last one. In C1,
                    // landing on 7 with the piece on 1 removes 8.
                    if(right == 0)
                    {
                        DeletePlayer(C[C.Length-1]);
                    }
                    else
                    {
                        DeletePlayer(C[right - 1]);
                    }                   
                }
                #endregion

                #region Check Left
                int left = i - 2;

                // Negative indices wrap the same way: -1 becomes the last index and -2 the one
                // before it.
                if(left == -1)
                {
                    left = C.Length-1;
                }
                else if(left == -2)
                {
                    left = C.Length-2;
                }

                if (C[left] == pPlayer)
                {
                    // In C1, landing on 2 with the piece on 8 makes left the last index, so the
                    // pad between is C1[0], which is 1.
                    if(left == C.Length-1)
                    {
                        DeletePlayer(C[0]);
                    }
                    else
                    {
                        DeletePlayer(C[left + 1]);
                    } 
                }
                #endregion
            }
        }
    }

    /// <summary>
    /// With find true this only records the occupant in findMid for ShowLines. With find false it
    /// captures. It shrinks players and credits player0 when the piece is named "Player1", player1
    /// otherwise. It then sends the piece id to the participant at enemyInt, destroys the piece and
    /// refreshes both score texts.
    /// </summary>
    void DeletePlayer(int pos)
    {
        foreach(Pads pad in pads)
        {
            if(pad.name == "Pad" + pos)
            {
                pad.ForceCheckColliders();
                if (pad.isPlayerOnPad)
                {
                    GameObject go = pad.go;
                    if (!find)
                    {
                        players = new GameObject[players.Length - 1];

                        if(go.name == "Player1")
                        {
                            player0_Score += 1;
                        }

                        else
                        {
                            player1_Score += 1;
                        }

                        midPad = go.transform;

                        // Adding 5000 marks the piece's id as a capture in the network message,
                        // keeping it apart from other values the float can carry. The value is sent
                        // as a 4-byte float, e.g. piece 3 is sent as 5003.0f.
                        float num = go.GetComponent<WhoIsMoving>().iAm + 5000;
                        // BitConverter writes the float's four bytes in this machine's byte order,
                        // so the receiver has to read them the same way.
                        byte[] b = System.BitConverter.GetBytes(num);
                        // Without a PlayMultiplayer instance the message is skipped, but the
                        // capture still applies locally.
                        if (PlayMultiplayer._instance != null)
                        {
                            PlayMultiplayer._instance.SendMessage(true, PlayMultiplayer._instance.parti[PlayMultiplayer._instance.enemyInt].ParticipantId, b);
                        }

                        Destroy(go);
                        tmPlayer0.text = string.Empty + player0_Score;
                        tmPlayer1.text = string.Empty + player1_Score;
                    }

                    else
                    {
                        findMid = go.transform;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the first piece whose WhoIsMoving.iAm equals the given id and credits the capture to
    /// the side at enemyInt. enemyInt 0 raises player0_Score; any other value raises player1_Score.
    /// </summary>
    public void DeleteMultiplayerPlayer(int iAm)
    {
        players = new GameObject[players.Length - 1];

        if(PlayMultiplayer._instance.enemyInt == 0)
        {
            player0_Score += 1;
        }

        else
        {
            player1_Score += 1;
        }

        tmPlayer0.text = string.Empty + player0_Score;
        tmPlayer1.text = string.Empty + player1_Score;

        foreach (WhoIsMoving w in FindObjectsOfType<WhoIsMoving>())
        {
            if(w.iAm == iAm)
            {
                Destroy(w.gameObject);
                break;
            }
        }
    }
    #endregion

    #endregion
}
