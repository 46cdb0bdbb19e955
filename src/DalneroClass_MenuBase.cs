using UnityEngine;

/// <summary>
/// What the menu screens share: shown and hidden by activating the screen, controlled through the
/// screen's own buttons.
/// </summary>
public class DalneroClass_MenuBase : MonoBehaviour
{
    public virtual void show()
    {
        gameObject.SetActive(true);
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }

    public void enableControl()
    {
        setControl(true);
    }

    public void disableControl()
    {
        setControl(false);
    }

    void setControl(bool isEnabled)
    {
        foreach (UIButton bt in GetComponentsInChildren<UIButton>(true))
        {
            bt.isEnabled = isEnabled;
        }
    }
}
