using UnityEngine;

public class LiteralsData : MonoBehaviour 
{
    #region Arrays

    //this is to know where all the pads are according don't change the array location because the code depends on it.

    #region Circular
    public static int[] A1 = {17,9,1,0,5,13,21};
    public static int[] A2 = {23,15,7,0,3,11,19};
    public static int[] A3 = {24,16,8,0,4,12,20};
    public static int[] A4 = {22,14,6,0,2,10,18};
    #endregion 

    #region Circle
    public static int[] C1 = {1,2,3,4,5,6,7,8};
    public static int[] C2 = {9,10,11,12,13,14,15,16};
    public static int[] C3 = {17,18,19,20,21,22,23,24};
    #endregion

    #region Rotation
    /// <summary>
    /// One facing angle per pad 1 to 24, repeating every 8 pads, so the same slot on each ring
    /// faces the same way.
    /// </summary>
    public static float[] R_Player = { 0, 45, 90, 135, -180, -135, -90, -45,
                                    0, 45, 90, 135, -180, -135, -90, -45, 
                                    0, 45, 90, 135, -180, -135, -90, -45};
    #endregion

    #endregion
}
