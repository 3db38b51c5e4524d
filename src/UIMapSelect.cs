using UnityEngine;

public class UIMapSelect : MonoBehaviour {
    public static UIMapSelect _instance;
    public GameObject MapUI;

    void Awake() {
        _instance = this;
    }
}
