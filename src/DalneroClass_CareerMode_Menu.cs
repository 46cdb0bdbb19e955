using UnityEngine;

/// <summary>
/// The career screen; it sits inactive in the menu scene until first shown.
/// </summary>
public class DalneroClass_CareerMode_Menu : DalneroClass_MenuBase
{
    public static DalneroClass_CareerMode_Menu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
