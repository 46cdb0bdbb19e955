using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example as a new run of the game would, and captures what it prints.
/// The ad helper keeps one instance for the process, started on Android as the example starts.
/// </summary>
static class World
{
    public static StringWriter Output;

    static World()
    {
        Scenes.Register();
        Host.LoadScene("menu");
        Host.Frame();
    }

    public static void Load(string scene, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Application.platform = platform;
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Host.QuitRequested = false;
        Host.AccelerationX = 0;
        Host.SetAxis("Horizontal", 0);
        Host.SetAxis("Vertical", 0);
        Host.SetButton("Jump", false);
        DalneroClass_BeginMenu.IsfirstTimeEnter = true;
        DalneroClass_Terrace.ISWaitFake_LoadingOver = false;
        DalneroClass_WholeData.CurColourIndex = 0;
        DalneroClass_WholeData.GameState_ = GameState.HomePage;
        DalneroClass_WholeData.IsGravity = false;
        DalneroClass_WholeData.Cur_PlayMethod = PlayMethod.Normal;
        DalneroClass_WholeData.Cur_RaceType = RaceType.Quick;
        DalneroClass_GameData_.hasPassTutorial = new bool[8];
        DalneroClass_GameData_.canGetAchievementIndex = new[] { -1, -1, -1, -1 };
        DalneroClass_GameData_.bestSpeed = 0;
        Output = new StringWriter();
        System.Console.SetOut(Output);
        Host.LoadScene(scene);
    }

    /// <summary>The menu after loading, with the start screen tapped: the home page.</summary>
    public static void Home()
    {
        Load("menu");
        Host.Wait(2.1f);
        UICamera.Click(GameObject.Find("TapToStart"));
        Host.Frame();
    }

    /// <summary>The race after the countdown.</summary>
    public static void Race(RuntimePlatform platform = RuntimePlatform.Android)
    {
        Load("race", platform);
        Host.Wait(3.1f);
    }
}
