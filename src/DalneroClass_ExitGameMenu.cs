using UnityEngine;

/// <summary>
/// The exit overlay of the home page.
/// </summary>
public class DalneroClass_ExitGameMenu : DalneroClass_MenuBase
{
    public static DalneroClass_ExitGameMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void HideExitGameMenu()
    {
        Destroy(gameObject);
    }
}
