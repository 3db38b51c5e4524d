using UnityEngine;

/// <summary>
/// The in-game interface: its panels and the health slider.
/// </summary>
public class UIGameIn : MonoBehaviour {
    public static UIGameIn instance;
    public GameObject SimpleTutorial;
    public GameObject GameInUI;
    public UISlider BloodSlider;

    void Awake() {
        instance = this;
    }
}
