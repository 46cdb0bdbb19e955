using UnityEngine;

public enum GameState { HomePage, QuickStart, CareerUI, SelectMoto, Play, Pause, Complete }

public enum PlayMethod { Normal, TimeTrail, KnockOut }

public enum RaceType { Quick, Career }

/// <summary>Indexes of the clips in DalneroClass_AudioManager.</summary>
public enum AudioType { CountDown321, CountDownGo, Button_Press }

/// <summary>
/// Values that the menu and the race share for the life of the process.
/// </summary>
public static class DalneroClass_WholeData
{
    public static int CurColourIndex = 0;
    public static bool IsGoodDevice = true;
    public static GameState GameState_ = GameState.HomePage;
    public static bool IsGravity = DalneroClass_GameData_.isGravity;
    public static PlayMethod Cur_PlayMethod = PlayMethod.Normal;
    public static int LapNum = 3;
    public static RaceType Cur_RaceType = RaceType.Quick;
}
