/*
 * Keeps the player's saved values in static fields. The static constructor reads each one from
 * PlayerPrefs on first use of the class, falling back to false or 0 when a key is missing; the
 * keys are numbered per index, e.g. "PassTutorial0" to "PassTutorial7". saveData writes only the
 * gravity flag and the tutorial flags, while saveAllData writes those and then the achievement
 * stages, best speed, gold and money.
 */
using UnityEngine;

/// <summary>
/// The player's saved data, loaded from PlayerPrefs once per process.
/// </summary>
public static class DalneroClass_GameData_
{
    public static bool[] hasPassTutorial = new bool[8];
    public static int bestSpeed;
    // Speed achievement stages start at -1 (none reached).
    public static int[] canGetAchievementIndex = new int[4];
    public static int gold;
    public static int money;
    public static bool isGravity;

    static DalneroClass_GameData_()
    {
        isGravity = PlayerPrefs.GetInt("IsGravity", 0) == 1;
        for (int i = 0; i < hasPassTutorial.Length; i++)
        {
            hasPassTutorial[i] = PlayerPrefs.GetInt("PassTutorial" + i, 0) == 1;
        }
        for (int i = 0; i < canGetAchievementIndex.Length; i++)
        {
            canGetAchievementIndex[i] = PlayerPrefs.GetInt("AchievementIndex" + i, -1);
        }
        bestSpeed = PlayerPrefs.GetInt("BestSpeed", 0);
        gold = PlayerPrefs.GetInt("Gold", 0);
        money = PlayerPrefs.GetInt("Money", 0);
    }

    /// <summary>
    /// Changes only the field in memory; the value reaches PlayerPrefs with the next saveData or
    /// saveAllData.
    /// </summary>
    public static void setGravity(bool isGravityControl)
    {
        isGravity = isGravityControl;
    }

    public static void saveData()
    {
        PlayerPrefs.SetInt("IsGravity", isGravity ? 1 : 0);
        for (int i = 0; i < hasPassTutorial.Length; i++)
        {
            PlayerPrefs.SetInt("PassTutorial" + i, hasPassTutorial[i] ? 1 : 0);
        }
    }

    public static void saveAllData()
    {
        saveData();
        for (int i = 0; i < canGetAchievementIndex.Length; i++)
        {
            PlayerPrefs.SetInt("AchievementIndex" + i, canGetAchievementIndex[i]);
        }
        PlayerPrefs.SetInt("BestSpeed", bestSpeed);
        PlayerPrefs.SetInt("Gold", gold);
        PlayerPrefs.SetInt("Money", money);
    }
}
