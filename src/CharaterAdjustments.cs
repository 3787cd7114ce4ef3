/*
 * Each frame, finds the pad whose occupant is this object's grandparent and turns this object
 * about Y to the angle LiteralsData.R_Player lists for that pad.
 */
using UnityEngine;

public class CharaterAdjustments : MonoBehaviour 
{
    public string pad = string.Empty;

    void Update()
    {
        FindMyPad();
    }

    void FindMyPad()
    {
        GameObject goGame = null;
        Pads[] pads = null;

        if (Application.loadedLevelName == "game")
        {
            goGame = transform.parent.parent.gameObject;
            pads = MyGameManager._instance.pads;
        }

        else if (Application.loadedLevelName == "gameMulti")
        {
            pads = MyGameManagerMultiplayer._instance.pads;
            goGame = transform.parent.parent.gameObject;
        }

        else if (Application.loadedLevelName == "gameAI")
        {
            pads = MyGameManagerAI._instance.pads;
            goGame = transform.parent.parent.gameObject;
        }

        foreach(Pads p in pads)
        {
            p.ForceCheckColliders();

            if (p.isPlayerOnPad && p.go == goGame)
            {
                pad = p.name;

                // Pad names carry the three-character "Pad" prefix before the number, so "Pad10"
                // gives 10.
                int i = int.Parse(pad.Substring(3));

                ChangeRotation(i);
                break;
            }
        }
    }

    void ChangeRotation(int num)
    {
        Vector3 v3 = transform.eulerAngles;

        // Pad 0 has no entry and keeps the current rotation. Pad 10 reads R_Player[9], which is
        // 45.
        if (num != 0)
        {
            v3.y = LiteralsData.R_Player[num - 1];
        }

        transform.eulerAngles = v3;
    }
}
