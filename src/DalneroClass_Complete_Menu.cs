using UnityEngine;

/// <summary>
/// The results screen of a race.
/// </summary>
public class DalneroClass_Complete_Menu : DalneroClass_MenuBase
{
    public static DalneroClass_Complete_Menu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
