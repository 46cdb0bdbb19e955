using UnityEngine;

/// <summary>
/// The money shop; Escape closes it back to the screen of the current state.
/// </summary>
public class DalneroClass_MoneyMenu : DalneroClass_MenuBase
{
    public static DalneroClass_MoneyMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void MoneyMenuShow()
    {
        show();
        DalneroClass_ControlInMainMenu.instance.isDisplayMoney = true;
    }
}
