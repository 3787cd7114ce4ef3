/*
 * Works out where a selected piece can go. From its pad number it walks the straight lines A1–A4
 * and the wrapping rings C1–C3 in LiteralsData. Adjacent empty pads go to moveEmptyPads, occupied
 * opponent pads to enemyPads, and the empty pads just beyond them to moveEnemyPads. Pad data and
 * the empty-pad list come from the game manager that matches the loaded scene. FindMore only adds
 * to the three lists, so ClearMoveEmpty must run between selections or results pile up.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindMoreEnemies : MonoBehaviour
{
    #region GoTranform
    public static FindMoreEnemies _instance;
    public List<Transform> moveEmptyPads =  new List<Transform>();
    public List<Transform> enemyPads = new List<Transform>();
    public List<Transform> moveEnemyPads = new List<Transform>();
    #endregion

    void Awake()
    {
        _instance = this;
    }

    Pads[] GetPads()
    {
        Pads[] pads = null;

        if (Application.loadedLevelName == "game")
        {
            pads = MyGameManager._instance.pads;
        }

        else if (Application.loadedLevelName == "gameMulti")
        {
            pads = MyGameManagerMultiplayer._instance.pads;
        }

        else if (Application.loadedLevelName == "gameAI")
        {
            pads = MyGameManagerAI._instance.pads;
        }

        return pads;
    }

    #region Find More
    public void FindMore(GameObject go)
    {
        Pads[] pads = GetPads();
       
        foreach(Pads p in pads)
        {
            p.ForceCheckColliders();

            // Each pad reports its occupant in go. The matching pad gives the number, e.g. "Pad9"
            // gives 9, which seeds both searches.
            if (go == p.go)
            {
                int i = int.Parse(p.name.Substring(3));
                // FindA runs before FindC, so straight-line targets come first in each list.
                FindA(i); 
                FindC(i);  
            }
        }
    }

    /// <summary>
    /// A pad can sit in more than one line. Pad 0 is at index 3 of all four A arrays, so for it
    /// FindA_Logic runs four times.
    /// </summary>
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
    /// Looks one step each way along the line without wrapping. In A1 = {17,9,1,0,5,13,21}, a piece
    /// on 1 (index 2) checks 0 and 9. If 9 holds an opponent, 17 at index 0 is checked as a landing
    /// pad. At an end of the line that side is skipped.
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
    /// Same neighbour search as FindA_Logic, but the ring wraps. In C1 = {1..8}, a piece on 8
    /// (index 7) checks 1 to its right, with 2 as the landing pad beyond. To its left it checks 7,
    /// with 6 beyond.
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

    /// <summary>
    /// Adds the pad only if the manager currently lists it as empty. isEnemy false means a plain
    /// step target; true means the landing pad after a jump.
    /// </summary>
    void CheckEmpty(int pos, bool isEnemy)
    {
        List<Transform> emptyPads = null;

        if (Application.loadedLevelName == "game")
        {
            emptyPads = MyGameManager._instance.emptyPads;
        }

        else if (Application.loadedLevelName == "gameMulti")
        {
            emptyPads = MyGameManagerMultiplayer._instance.emptyPads;
        }

        else if (Application.loadedLevelName == "gameAI")
        {
            emptyPads = MyGameManagerAI._instance.emptyPads; 
        }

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
    /// An opponent is any occupied pad whose playerName differs from the name of the currently
    /// selected piece. In "gameAI" that is the human's selection when whoIsPlaying is 1, and the
    /// AI's selection otherwise.
    /// </summary>
    bool CheckEnemy(int pos)
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        Pads[] pads = GetPads();

        string name = string.Empty;

        if (Application.loadedLevelName == "game")
        {
            name = PlayerInput._instance.goPlayerSelected.name;
        }

        else if (Application.loadedLevelName == "gameMulti")
        {
            name = PlayerInputMultiplayer._instance.goPlayerSelected.name;
        }

        else if (Application.loadedLevelName == "gameAI")
        {
            if (PlayerInputAI._instance.whoIsPlaying == 1)
            {
                name = PlayerInputAI._instance.goPlayerSelected.name;
            }

            else
            {
                name = AILogic._instance.AIPlayerSelected.name;
            }
        }

        foreach (Pads p in pads)
        {
            if (p.name == "Pad" + pos)
            {
                p.ForceCheckColliders();

                // The first matching opponent pad is recorded and ends the search, so each call
                // adds at most one entry.
                if (p.isPlayerOnPad && p.playerName != name)
                {
                    enemyPads.Add(p.go.transform);
                    return true;
                }
            }
            
        }
            return false;
    }

    public void ClearMoveEmpty()
    {
        moveEmptyPads.Clear();
        moveEnemyPads.Clear();
        enemyPads.Clear();
    }
    #endregion
}
