using UnityEngine;

/// <summary>
/// The sale overlay of the home page.
/// </summary>
public class DalneroClass_SaleMenu : DalneroClass_MenuBase
{
    public static DalneroClass_SaleMenu instance;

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
