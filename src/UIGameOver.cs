using UnityEngine;

public class UIGameOver : MonoBehaviour {
    public static UIGameOver _instance;
    public GameObject GameOverUI;

    void Awake() {
        _instance = this;
    }
}
