using UnityEngine;

/// <summary>
/// The piece's id, the same on both devices, so moves and captures can be sent by it.
/// </summary>
public class WhoIsMoving : MonoBehaviour
{
    public int iAm;
}
