// Replacement for the NGUI interface library, written from the calls the game's scripts make:
// widgets with a depth, a label's text, a button's enabled flag and a slider's value.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public static class NGUITools
{
    /// <summary>
    /// A random whole number from min to max, both included.
    /// </summary>
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
