using UnityEngine;

/// <summary>
/// The create-player overlay; while it is open, Escape does nothing on the home page.
/// </summary>
public class DalneroClass_CreatePlayersMenu : DalneroClass_MenuBase
{
    public static DalneroClass_CreatePlayersMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
