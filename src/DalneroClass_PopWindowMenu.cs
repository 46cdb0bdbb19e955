using UnityEngine;

/// <summary>
/// A pop-up over the current screen; Escape closes it first.
/// </summary>
public class DalneroClass_PopWindowMenu : DalneroClass_MenuBase
{
    public static DalneroClass_PopWindowMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void dalneroFunc_showPopWin()
    {
        show();
        DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = true;
    }

    public override void hide()
    {
        Destroy(gameObject);
    }
}
