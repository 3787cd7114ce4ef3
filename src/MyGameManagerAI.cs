using UnityEngine;

/// <summary>
/// The board against the computer: the mover is the human's piece on turn 1 and the computer's on
/// turn 2, whose moves and captures are reported to AILogic as they are found.
/// </summary>
public class MyGameManagerAI : MyGameManager
{
    public static new MyGameManagerAI _instance;

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
    }

    protected override GameObject Mover()
    {
        if (PlayerInputAI._instance.whoIsPlaying == 1)
        {
            return PlayerInputAI._instance.goPlayerSelected;
        }

        return AILogic._instance.AIPlayerSelected;
    }

    public override void FindMyPad(GameObject go)
    {
        base.FindMyPad(go);

        if (PlayerInputAI._instance.whoIsPlaying == 2)
        {
            foreach (Transform trans in moveEmptyPads)
            {
                AILogic._instance.AddWhoCanMove(trans.gameObject);
            }

            foreach (Transform trans in moveEnemyPads)
            {
                AILogic._instance.AddWhoCanKill(trans.gameObject);
            }
        }
    }

    protected override void CheckGameOver()
    {
        if (player1_Score == 12)
        {
            GameOver._instance.SetGameOver("Victory");
        }

        if (player2_Score == 12)
        {
            GameOver._instance.SetGameOver("Defeat");
        }
    }
}
