using UnityEngine;

/// <summary>
/// The rate-us overlay of the results screen.
/// </summary>
public class DalneroClass_RateMenu : DalneroClass_MenuBase
{
    public static DalneroClass_RateMenu instance;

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
