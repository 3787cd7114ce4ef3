using UnityEngine;

/// <summary>
/// A tappable object; methodName names the coroutine that the scene's listener starts for it.
/// </summary>
public class Button : MonoBehaviour
{
    public string methodName = string.Empty;
}
