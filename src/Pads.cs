/*
 * Finds the tagged piece standing over this pad by comparing horizontal distance with the pad
 * collider's radius, ignoring height.
 */
using UnityEngine;

/// <summary>
/// A board pad: ForceCheckColliders finds the piece standing over it.
/// </summary>
public class Pads : MonoBehaviour
{
    public bool isPlayerOnPad;
    public GameObject go;
    public string playerName = string.Empty;

    public void ForceCheckColliders()
    {
        isPlayerOnPad = false;
        go = null;
        playerName = string.Empty;

        float radius = GetComponent<Collider>().radius;

        foreach (GameObject player in GameObject.FindGameObjectsWithTag(Literals.TAG_PLAYER))
        {
            Vector3 v = player.transform.position - transform.position;

            // Squared x-z distance is compared with squared radius, so no square root is needed;
            // if several pieces are inside, the last one found is kept.
            if (v.x * v.x + v.z * v.z <= radius * radius)
            {
                isPlayerOnPad = true;
                go = player;
                playerName = player.name;
            }
        }
    }
}
