using UnityEngine;

/// <summary>
/// The player's state that the other scripts share.
/// </summary>
public class Player : MonoBehaviour {
    public static bool isGameOver = false;
    public static bool isPressedFire = false;
    public static int CurLifeValue = 100;//生命值，满为100
}
