/*
 * Holds per-level values set on the component; its Start and Update do nothing.
 */
using UnityEngine;

public class GameLevelData : MonoBehaviour {
    public int[] guns;
    public int MapId;
    public int EnemyNums;
    public int HitHeadNums;
    public float Times;
    public bool MineLevel;
    public bool SniperLevel;

    void Start() {

    }

    void Update() {

    }
}
