using UnityEngine;

/// <summary>
/// The home page, the one full screen shown without the public bar.
/// </summary>
public class DalneroClass_HomePageMenu : DalneroClass_MenuBase
{
    public static DalneroClass_HomePageMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void showHomePageMenu()
    {
        show();
    }
}
