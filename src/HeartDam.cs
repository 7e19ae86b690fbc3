using UnityEngine;

/// <summary>
/// The heart's flags that ArtegaBeh reads: isDefeated stops the boss's moves, IArt ends its loop.
/// </summary>
public class HeartDam : MonoBehaviour
{
    public static bool isDefeated = false;
    public static bool IArt = false;
}
