using UnityEngine;

/// <summary>
/// The gold shop; Escape closes it back to the screen of the current state.
/// </summary>
public class DalneroClass_GoldMenu : DalneroClass_MenuBase
{
    public static DalneroClass_GoldMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void Goldmenu_show()
    {
        show();
        DalneroClass_ControlInMainMenu.instance.isDisplayGoldValue = true;
    }

    public void enableControl_GoldMenu()
    {
        enableControl();
    }
}
