using UnityEngine;

/// <summary>
/// The moto choice, shown with the menu rider.
/// </summary>
public class DalneroClass_SelectMotoMenu : DalneroClass_MenuBase
{
    public static DalneroClass_SelectMotoMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void show()
    {
        base.show();
        // The rider is shown, then set up, each time the screen opens; hide hides it with the
        // screen.
        DalneroClass_PlayerControlInMenu_.instance.dalneroFunc_showContr();
        DalneroClass_PlayerControlInMenu_.instance.init();
    }

    public override void hide()
    {
        base.hide();
        DalneroClass_PlayerControlInMenu_.instance.hide();
    }
}
