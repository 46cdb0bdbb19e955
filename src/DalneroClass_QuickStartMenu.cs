using UnityEngine;

/// <summary>
/// The track choice of a quick race.
/// </summary>
public class DalneroClass_QuickStartMenu : DalneroClass_MenuBase
{
    public static DalneroClass_QuickStartMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void dalneroFunc_QuickGameShow()
    {
        show();
    }

    public void dalneroFunc_QuickGameHide()
    {
        hide();
    }
}
