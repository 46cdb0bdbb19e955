using UnityEngine;

/// <summary>
/// The pause screen of a race.
/// </summary>
public class DalneroClass_PauseMenu : DalneroClass_MenuBase
{
    public static DalneroClass_PauseMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
