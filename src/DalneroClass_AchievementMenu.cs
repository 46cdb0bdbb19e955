using UnityEngine;

/// <summary>
/// The achievements; Escape closes them back to the screen of the current state.
/// </summary>
public class DalneroClass_AchievementMenu : DalneroClass_MenuBase
{
    public static DalneroClass_AchievementMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ShowUI()
    {
        show();
        DalneroClass_ControlInMainMenu.instance.isShowAchieveObj = true;
    }

    public void hideUI()
    {
        hide();
    }
}
