using UnityEngine;

/// <summary>
/// The daily bonus overlay; showing it claims the day on offer, if any.
/// </summary>
public class DalneroClass_DailyBonus_Menu : DalneroClass_MenuBase
{
    public static DalneroClass_DailyBonus_Menu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void show()
    {
        base.show();
        int day = DalneroClass_DayTimerManager.Instance.GetDayBonus();
        if (day >= 0)
        {
            DalneroClass_DayTimerManager.Instance.SaveReceiveTime(day);
        }
    }

    public override void hide()
    {
        Destroy(gameObject);
    }
}
