/*
 * Runs a seven-day daily bonus stored in PlayerPrefs using UTC times. LastReceiveTime1 holds the
 * last claim date, CanreceiveDays1 the last claimed day index, and GetBounsCount1 a running claim
 * count. Once a full day has passed since the stored date, GetDayBonus returns the next day index
 * and SaveReceiveTime records the claim.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;


public class DalneroClass_DayTimerManager : MonoBehaviour {
	#region UPDATE 用时间戳来计算  UPDATE
	public static DalneroClass_DayTimerManager instance;

    public static DalneroClass_DayTimerManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<DalneroClass_DayTimerManager>();
            }
            return instance;
        }
    }

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 得到当前可领取的天数（全新处理的）
	/// </summary>
    /// <returns>The day bonus.</returns>
	public int GetDayBonus()
	{
		// Example: with nothing stored, the last date defaults to two days before today's UTC
		// midnight and the stored day is -1, so the result is 0. After day 6 has been claimed, the
		// next result wraps to 0.
		TimeSpan ts =  DateTime.UtcNow - GetLastTimeDate_();
		int curDay = GetLastDayReward();

        if ((int)ts.TotalDays >= 1)
        {
            curDay += 1;
            if (curDay >= 7)
            {
                curDay = 0;
            }

            return curDay;
        }

        // -1 means less than one whole day has passed.
        return -1;
	}

    /// <summary>
    /// 获得今天已经领取的次数
    /// </summary>
    /// <returns>The bonus count already.</returns>
    public int GetBonusCountAlready()
    {
        return PlayerPrefs.GetInt("GetBounsCount1", -1);
    }

    /// <summary>
    /// 获得当前的天数
    /// </summary>
    /// <returns>The last day reward.</returns>
    public int GetLastDayReward()
    {
        return PlayerPrefs.GetInt("CanreceiveDays1", -1);
    }

	#region Cartoon Method


    /// <summary>
    /// 获得上次领取的时间
    /// </summary>
    /// <returns>The last time date_.</returns>
	public  DateTime GetLastTimeDate_()
	{
        // The default date is turned into text and parsed back, so stored and default values go
        // through the same parse.
        return DateTime.Parse(PlayerPrefs.GetString("LastReceiveTime1", DalneroClass_DayTimerManager.InitDateBonusTime().ToString()));
	}

    /// <summary>
    /// 初始化奖励领取时间 昙
    /// </summary>
    /// <returns>The date bonus time.</returns>
	public static DateTime InitDateBonusTime()
	{
		DateTime now = DateTime.UtcNow;
        return new DateTime(now.Year, now.Month, now.Day, 0, 0, 0).AddDays(-2);
	}

	#endregion

    /// <summary>
    /// 获得当天的时间
    /// </summary>
    /// <returns>The date bonus time.</returns>
    public static DateTime GetTodayTime()
    {
        DateTime now = DateTime.UtcNow;
        return new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
    }

    /// <summary>
    /// 保存当前领取时间
    /// </summary>
    /// <param name="receiveday">Receiveday.</param>
    public void SaveReceiveTime(int receiveday)
    {
        PlayerPrefs.SetInt("GetBounsCount1", GetBonusCountAlready() + 1);
        // Saving today's UTC midnight rather than the claim moment makes the next bonus open at
        // the following UTC midnight.
        PlayerPrefs.SetString("LastReceiveTime1", GetTodayTime().ToString());
        PlayerPrefs.SetInt("CanreceiveDays1", receiveday);
    }

  
    /// <summary>
    /// 判断是否可以转让按钮
    /// </summary>
    public bool IsShowBonus()
    {
        // The same one-day test as GetDayBonus, without working out the day index.
        TimeSpan ts = DateTime.UtcNow - GetLastTimeDate_();
        if ((int)ts.TotalDays >= 1)
        {
            return true;
        }

        return false;
    }

	#endregion
}
