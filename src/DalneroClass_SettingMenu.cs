using UnityEngine;

/// <summary>
/// The settings overlay of the home page.
/// </summary>
public class DalneroClass_SettingMenu : DalneroClass_MenuBase
{
    public static DalneroClass_SettingMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void hide()
    {
        Destroy(gameObject);
    }
}
