using UnityEngine;

public class EnemyManager : MonoBehaviour {
    public static int EnemyNumbers = 0;
}
