using UnityEngine;

public class UIMenuBase : MonoBehaviour {
    public static int CurrentSelectLevel = 1;//选择的关卡
}
