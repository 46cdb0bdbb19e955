using UnityEngine;

/// <summary>
/// The bar over the full screens with the gold and money balances.
/// </summary>
public class DalneroClass_PublicMenu : DalneroClass_MenuBase
{
    public static DalneroClass_PublicMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public UILabel goldValue;
    public UILabel moneyValue;

    public override void show()
    {
        base.show();
        refreshMoneyAndGold();
    }

    public void dalneroFunc_AddControl()
    {
        enableControl();
    }

    public void refreshMoneyAndGold()
    {
        goldValue.text = DalneroClass_GameData_.gold.ToString();
        moneyValue.text = DalneroClass_GameData_.money.ToString();
    }
}
