// Small working replacement for the NGUI members that the game uses (NGUI is outside code with no
// package): event listeners, buttons, widgets and labels. UICamera stands for NGUI's input
// dispatcher: the host's click, press and drag reach the object as NGUI's messages.
using UnityEngine;

public static class UICamera
{
    public static void Click(GameObject go) { Dispatch(go, "OnClick", null); }
    public static void Press(GameObject go, bool isPressed) { Dispatch(go, "OnPress", isPressed); }
    public static void Drag(GameObject go, Vector2 delta) { Dispatch(go, "OnDrag", delta); }

    /// <summary>A disabled button takes no events, as its collider is off.</summary>
    static void Dispatch(GameObject go, string message, object arg)
    {
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) { return; }
        go.SendMessage(message, arg);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
    public Color color = Color.white;
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
    public string text = string.Empty;
}
