/*
 * Xunit tests of the race scene. They cover the start countdown, throttle, brake and steering on
 * touch and desktop input, the HUD readouts for each play method, pausing and leaving the results,
 * the throttle and brake tutorial steps, and crashes. Most tests start with Race(). It loads the
 * scene for a platform, sets the play method and marks tutorial steps 3 and 7 as passed. It then
 * waits out the countdown and returns the player's moto controller, which the test then drives or
 * edits directly. Input goes through UICamera presses, clicks and drags, and through Host axes,
 * buttons and acceleration. Time moves only by Host.Frame, Frames and Wait.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// These properties read the singleton on every use, so after a second Race() in the same test
    /// they refer to the new scene's objects. Gm is null once the race scene is left.
    /// </summary>
    static DalneroClass_PlayMenu Hud { get { return DalneroClass_PlayMenu.instance; } }
    static DalneroClass_GameManager Gm { get { return DalneroClass_GameManager.instance; } }

    // The race after the countdown in the given mode, with the tutorial passed.
    static DalneroClass_RikeController_ Race(PlayMethod method = PlayMethod.Normal, RuntimePlatform platform = RuntimePlatform.Android)
    {
        World.Load("race", platform);
        // The play method is set after the scene loads but before the countdown ends, which is
        // early enough for the HUD to start in that mode.
        DalneroClass_WholeData.Cur_PlayMethod = method;
        // Steps 3 and 7 are the throttle and brake tutorial steps (see the tutorial test). Marking
        // them passed keeps the tutorial from blocking Escape or holding input during other tests.
        DalneroClass_GameData_.hasPassTutorial[3] = DalneroClass_GameData_.hasPassTutorial[7] = true;
        // Just over three seconds; the countdown test shows startRace still false at 2.1 s and
        // true at 3.1 s.
        Host.Wait(3.1f);
        return GameObject.Find("playerMoto").GetComponent<DalneroClass_RikeController_>();
    }

    static void Esc()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
    }

    [Fact]
    public void CountdownHidesLightsAndPlaysSounds_ThenStartsRace_AndHidesASecondLater()
    {
        World.Load("race");
        // On the first frame both the green and yellow lights are shown.
        Host.Frame();
        Assert.True(Hud.dalneroVib_greenLightPic.activeSelf && Hud.dalneroVib_yellowLightPic.activeSelf);
        Host.Wait(1.1f);
        Assert.False(Hud.dalneroVib_greenLightPic.activeSelf);
        Assert.False(Hud.dalneroVib_yellowLightPic.activeSelf);
        Assert.True(Hud.dalneroVib_redLightPic.activeSelf);
        // Turning both lights back on checks that the next step hides only green and leaves yellow
        // shown.
        Hud.dalneroVib_greenLightPic.SetActive(true);
        Hud.dalneroVib_yellowLightPic.SetActive(true);
        Host.Wait(1);
        Assert.False(Hud.dalneroVib_greenLightPic.activeSelf);
        Assert.True(Hud.dalneroVib_yellowLightPic.activeSelf);
        Assert.False(Gm.startRace);
        Host.Wait(1);
        Assert.True(Gm.startRace);
        Assert.Equal(GameState.Play, DalneroClass_WholeData.GameState_);
        // Only the log lines that start with "Sound:" are kept. The countdown must play
        // CountDown321 three times, then CountDownGo once, and nothing else.
        string[] sounds = World.Output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Sound:")).ToArray();
        Assert.Equal(new[] { "Sound: CountDown321", "Sound: CountDown321", "Sound: CountDown321", "Sound: CountDownGo" }, sounds);
        Host.Wait(0.5f);
        // The start count image is still shown about half a second after the start and is gone by
        // about 1.1 s after it.
        Assert.True(Hud.dalneroVib_StartTimeCount.activeSelf);
        Host.Wait(0.6f);
        Assert.False(Hud.dalneroVib_StartTimeCount.activeSelf);
    }

    [Fact]
    public void ThrottleBrakeAndSteering_ButtonsJoystickAndTiltOnAndroid_AxesAndJumpElsewhere()
    {
        DalneroClass_RikeController_ moto = Race();
        UICamera.Press(GameObject.Find("btAddSpeed"), true);
        Host.Wait(0.2f);
        // The throttle ratio ramps up instead of jumping: it is between 0.2 and 0.6 after 0.2 s
        // and at 1 after 1.2 s.
        Assert.InRange(DalneroClass_PlayMenu.dalneroVib_RatioSpeed, 0.2f, 0.6f);
        Host.Wait(1);
        Assert.Equal(1, DalneroClass_PlayMenu.dalneroVib_RatioSpeed);
        Assert.True(moto.speed > 30);
        // Brake is pressed while the throttle is still held. Within 3 s the ratio reaches -1 and
        // the moto stops.
        UICamera.Press(GameObject.Find("btReduceSpeed"), true);
        Host.Wait(3);
        Assert.Equal(-1, DalneroClass_PlayMenu.dalneroVib_RatioSpeed);
        Assert.Equal(0, moto.speed);

        // A 50-unit drag to the right gives a steering ratio of 0.5 and turns the heading
        // positive.
        UICamera.Drag(GameObject.Find("joyStick"), new Vector2(50, 0));
        Host.Frame();
        Assert.Equal(0.5f, DalneroClass_PlayMenu.dalneroVib_direRatio);
        Assert.True(moto.heading > 0);
        // In tilt mode the device's x acceleration is the steering ratio, so -0.3 gives -0.3 after
        // two frames and the heading falls.
        DalneroClass_WholeData.IsGravity = true;
        Host.AccelerationX = -0.3f;
        float heading = moto.heading;
        Host.Frames(2);
        Assert.Equal(-0.3f, DalneroClass_PlayMenu.dalneroVib_direRatio);
        Assert.True(moto.heading < heading);

        // On a non-Android platform the Vertical and Horizontal axes drive throttle and steering.
        // A Horizontal of 0.2 gives a steering ratio of 0.2.
        moto = Race(PlayMethod.Normal, RuntimePlatform.LinuxPlayer);
        Host.SetAxis("Vertical", 1);
        Host.SetAxis("Horizontal", 0.2f);
        Host.Wait(1);
        Assert.Equal(0.2f, DalneroClass_PlayMenu.dalneroVib_direRatio);
        Assert.True(moto.speed > 30 && moto.heading > 0);
        // Jump acts as a brake: isHasBrake is set and the moto stops, while the throttle ratio
        // stays at 1.
        Host.SetButton("Jump", true);
        Host.Wait(1.5f);
        Assert.True(DalneroClass_PlayMenu.isHasBrake);
        Assert.Equal(1, DalneroClass_PlayMenu.dalneroVib_RatioSpeed);
        Assert.Equal(0, moto.speed);
    }

    [Fact]
    public void HudSpeedIsMotoSpeedTimesOneAndHalf_KeepsBestSpeed_ReachesSpeedStagesInOrder()
    {
        DalneroClass_RikeController_ moto = Race();
        UICamera.Press(GameObject.Find("btAddSpeed"), true);
        List<int> stages = new List<int> { -1 };
        // For 250 frames of full throttle, the HUD speed each frame must be the moto speed times
        // 1.5 as three digits. For example, a speed of 140 shows "210".
        for (int i = 0; i < 250; i++)
        {
            Host.Frame();
            Assert.Equal((moto.speed * 1.5f).ToString("000"), Hud.dalneroVib_speedCount.text);
            int stage = DalneroClass_GameData_.canGetAchievementIndex[1];
            // Only changes are recorded, so the list gives the order in which speed stages were
            // reached.
            if (stage != stages.Last()) { stages.Add(stage); }
        }
        // The stages must go from -1 through 0, 1, 2 and 3 with none skipped or repeated.
        Assert.Equal(new[] { -1, 0, 1, 2, 3 }, stages);
        Assert.Equal("210", Hud.dalneroVib_speedCount.text);
        // A stage set back by hand stays as set after another frame at top speed.
        DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
        Host.Frame();
        Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[1]);
        UICamera.Press(GameObject.Find("btAddSpeed"), false);
        Host.Wait(1);
        // After releasing the throttle the HUD drops to "150", while bestSpeed keeps the top value
        // of 210.
        Assert.Equal("150", Hud.dalneroVib_speedCount.text);
        Assert.Equal(210, DalneroClass_GameData_.bestSpeed);
    }

    [Fact]
    public void HudTimePerMode_RaceClock_TimeTrialHintRedAndAddedTime_KnockOutHintAndOutFlag()
    {
        Race();
        // 125.4 seconds shows as "02'05": 2 minutes and 5 seconds, with the fraction dropped.
        Gm.levelTime = 125.4f;
        Host.Frame();
        Assert.Equal("02'05", Hud.dalneroVib_timeCount.text);

        DalneroClass_RikeController_ moto = Race(PlayMethod.TimeTrail);
        Assert.Equal("00:59", Hud.dalneroVib_timeCount.text);
        // At 6.5 seconds left the warning is still hidden. At 6 it appears with "5", and the clock
        // turns pure red.
        Gm.timeTrailTimeLeft = 6.5f;
        Host.Frame();
        Assert.False(Hud.TimeTrailTimeHint.gameObject.activeSelf);
        Gm.timeTrailTimeLeft = 6f;
        Host.Frame();
        Assert.True(Hud.TimeTrailTimeHint.gameObject.activeSelf);
        Assert.Equal("5", Hud.TimeTrailTimeHint.text);
        Assert.Equal(new Color(1, 0, 0, 1), Hud.dalneroVib_timeCount.color);
        // Passing a lap shows a "+ 10s" hint, moves the clock to "00:15" and hides the warning.
        // The clock is then no longer pure red.
        moto.hasPassedLaps = 1;
        Host.Frame();
        Assert.Equal("00:15", Hud.dalneroVib_timeCount.text);
        Assert.Equal("+ 10s", Hud.addTimeHint.text);
        Assert.True(Hud.addTimeHint.gameObject.activeSelf);
        Assert.False(Hud.TimeTrailTimeHint.gameObject.activeSelf);
        Assert.NotEqual(0, Hud.dalneroVib_timeCount.color.g);

        moto = Race(PlayMethod.KnockOut);
        // Knock-out starts with "00'29" on the clock and "0/0" as the lap label.
        Assert.Equal("00'29", Hud.dalneroVib_timeCount.text);
        Assert.Equal("0/0", Hud.dalneroVib_lapsNum.text);
        Gm.knockOutLeftTime = 5.9f;
        Host.Frame();
        Assert.True(Hud.KnockOutTimeHint.activeSelf);
        Assert.Equal("5", Hud.timeHintValueInKnockOut.text);
        // Moving the player far ahead before the knock-out time runs out makes another moto be
        // knocked out. moto1 is removed and named in the out flag, and the warning hides.
        moto.distance = 100;
        Gm.knockOutLeftTime = 0.01f;
        Host.Frame();
        Assert.Null(GameObject.Find("moto1"));
        Assert.True(Hud.dalneroVib_outFlag.gameObject.activeSelf);
        Assert.Equal("moto1 out", Hud.dalneroVib_outFlag.text);
        Assert.False(Hud.KnockOutTimeHint.activeSelf);
    }

    [Fact]
    public void HudRankWrongWayLapsAndFinalLapFlag()
    {
        World.Load("race");
        Host.Frame();
        // Before the countdown ends the rank label shows the rank alone. Once racing it shows
        // "rank/total", e.g. "6/6".
        Assert.Equal("6", Hud.dalneroVib_RankText.text);
        DalneroClass_RikeController_ moto = Race();
        Assert.Equal("6/6", Hud.dalneroVib_RankText.text);
        // A distance of 35 moves the player to third of six.
        moto.distance = 35;
        Host.Frame();
        Assert.Equal("3/6", Hud.dalneroVib_RankText.text);
        Assert.False(Hud.dalneroVib_wrongDirPic.enabled);
        // A heading of 170 counts as wrong-way and enables the wrong-direction image.
        moto.heading = 170;
        Host.Frame();
        Assert.True(Hud.dalneroVib_wrongDirPic.enabled);
        // The lap label is one more than the passed laps over three, so 0 passed laps shows "1/3".
        // The final-lap flag appears at "3/3" and hides again within about 3.1 s.
        Assert.Equal("1/3", Hud.dalneroVib_lapsNum.text);
        moto.hasPassedLaps = 1;
        Host.Frame();
        Assert.Equal("2/3", Hud.dalneroVib_lapsNum.text);
        Assert.False(Hud.dalneroVib_FinalLapFlagPic.activeSelf);
        moto.hasPassedLaps = 2;
        Host.Frame();
        Assert.Equal("3/3", Hud.dalneroVib_lapsNum.text);
        Assert.True(Hud.dalneroVib_FinalLapFlagPic.activeSelf);
        Host.Wait(3.1f);
        Assert.False(Hud.dalneroVib_FinalLapFlagPic.activeSelf);
    }

    [Fact]
    public void PauseByButtonAndEscape_AsksInterstitial_ResultsEscapeSavesAndLoadsMenuState()
    {
        DalneroClass_RikeController_ moto = Race();
        // One second of throttle gives a best speed above 0, which the results step later checks
        // as saved.
        UICamera.Press(GameObject.Find("btAddSpeed"), true);
        Host.Wait(1);
        UICamera.Press(GameObject.Find("btAddSpeed"), false);
        for (int i = 0; i < 2; i++)
        {
            // Each pass pauses by button: time stops, the pause menu shows and the UIPlay object
            // is gone. Escape then resumes play at normal time.
            UICamera.Click(GameObject.Find("btPause"));
            Host.Frame();
            Assert.Equal(GameState.Pause, DalneroClass_WholeData.GameState_);
            Assert.Equal(0, Time.timeScale);
            Assert.True(DalneroClass_PauseMenu.instance.gameObject.activeSelf);
            Assert.Null(GameObject.Find("UIPlay"));
            Esc();
            Assert.Equal(GameState.Play, DalneroClass_WholeData.GameState_);
            Assert.Equal(1, Time.timeScale);
            Assert.False(DalneroClass_PauseMenu.instance.gameObject.activeSelf);
        }
        // The two pauses together must have shown an interstitial ad.
        Assert.Contains("Interstitial shown", World.Output.ToString());
        // Escape during play pauses, and a second Escape resumes.
        Esc();
        Assert.Equal(GameState.Pause, DalneroClass_WholeData.GameState_);
        Esc();
        Assert.Equal(GameState.Play, DalneroClass_WholeData.GameState_);

        // Reaching LapNum passed laps completes the race and shows the results menu.
        moto.hasPassedLaps = DalneroClass_WholeData.LapNum;
        Host.Frame();
        Assert.Equal(GameState.Complete, DalneroClass_WholeData.GameState_);
        Assert.True(DalneroClass_Complete_Menu.instance.gameObject.activeSelf);
        // Escape from the results saves bestSpeed under "BestSpeed", loads the menu scene and sets
        // the QuickStart state. The race's GameManager is gone afterwards.
        Esc();
        Assert.Equal(GameState.QuickStart, DalneroClass_WholeData.GameState_);
        Assert.True(DalneroClass_GameData_.bestSpeed > 0);
        Assert.Equal(DalneroClass_GameData_.bestSpeed, PlayerPrefs.GetInt("BestSpeed"));
        Assert.Null(Gm);
        Assert.NotNull(DalneroClass_MainMenuManagerMenu.instance);
    }

    [Fact]
    public void ControlButtonSwapsTiltAndJoystick_AndSavesTheChoice()
    {
        Race();
        Assert.NotNull(GameObject.Find("joyStick"));
        Assert.Null(GameObject.Find("gravity"));
        // Each click swaps between the joystick and the tilt control, flips IsGravity and saves it
        // as 1 or 0 under "IsGravity".
        UICamera.Click(GameObject.Find("btControl"));
        Assert.True(DalneroClass_WholeData.IsGravity);
        Assert.Null(GameObject.Find("joyStick"));
        Assert.NotNull(GameObject.Find("gravity"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGravity", -1));
        UICamera.Click(GameObject.Find("btControl"));
        Assert.False(DalneroClass_WholeData.IsGravity);
        Assert.NotNull(GameObject.Find("joyStick"));
        Assert.Null(GameObject.Find("gravity"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsGravity", -1));
    }

    [Fact]
    public void SwitchVisionHoldsWhilePressed()
    {
        Race();
        UICamera.Press(GameObject.Find("btSwitchVision"), true);
        Host.Frame();
        Assert.True(Gm.isSwitchVision);
        // The switch-vision flag clears on release at once, without waiting for a frame.
        UICamera.Press(GameObject.Find("btSwitchVision"), false);
        Assert.False(Gm.isSwitchVision);
    }

    [Fact]
    public void TutorialThrottlePassesStep3_BrakeHintAbove90BlocksEscapeUntilBrakePassesStep7()
    {
        // This race starts without Race(), so the tutorial steps are still unpassed.
        World.Race();
        DalneroClass_RikeController_ moto = GameObject.Find("playerMoto").GetComponent<DalneroClass_RikeController_>();
        DalneroClass_TurtorialController tutorial = DalneroClass_TurtorialController.instance;
        // Pressing throttle passes step 3 at once and saves "PassTutorial3".
        UICamera.Press(GameObject.Find("btAddSpeed"), true);
        Assert.True(DalneroClass_GameData_.hasPassTutorial[3]);
        Assert.Equal(1, PlayerPrefs.GetInt("PassTutorial3"));
        Host.Wait(2);
        // Below speed 90 the tutorial is not active. Once the moto passes 90, about a second
        // later, the brake step begins.
        Assert.True(moto.speed < 90);
        Assert.False(tutorial.isInTurtorial);
        Host.Wait(1);
        Assert.True(tutorial.isInTurtorial);
        // Escape during the tutorial step leaves the game in Play instead of pausing.
        Esc();
        Assert.Equal(GameState.Play, DalneroClass_WholeData.GameState_);
        // Pressing brake passes step 7, saves "PassTutorial7" and ends the tutorial. After that,
        // Escape pauses as usual.
        UICamera.Press(GameObject.Find("btReduceSpeed"), true);
        Assert.True(DalneroClass_GameData_.hasPassTutorial[7]);
        Assert.Equal(1, PlayerPrefs.GetInt("PassTutorial7"));
        Assert.False(tutorial.isInTurtorial);
        Esc();
        Assert.Equal(GameState.Pause, DalneroClass_WholeData.GameState_);
    }

    [Fact]
    public void HardCrashThrowsRiderAndFadesToBlack_RiderReturnsAfterReDriveTime_SoftHitDoesNothing()
    {
        DalneroClass_RikeController_ moto = Race();
        DalneroClass_PlayerControl_ rider = moto.player;
        Transform seat = rider.transform.parent;
        GameObject bonesRoot = rider.dalneroVib_bonesRoot.gameObject;
        Transform head = rider.dalneroVib_MeshPlayer.GetComponent<SkinnedMeshRenderer>().bones[1];
        // A collision built from (0,0,5) is too weak: no crash, the rider stays seated and the
        // screen stays clear.
        moto.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, 0, 5)));
        Host.Frame();
        Assert.False(moto.isCrash);
        Assert.Same(seat, rider.transform.parent);
        Assert.Equal(0, Hud.dalneroVib_blackScreenPic.alpha);

        // A collision built from (0,0,20) causes a crash. The rider is detached, and the bones
        // root is switched on and moving. The rider mesh moves to layer 0, and the black screen
        // starts to fade in.
        moto.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, 0, 20)));
        Host.Frame();
        Assert.True(moto.isCrash);
        Assert.Null(rider.transform.parent);
        Assert.True(bonesRoot.activeSelf);
        Assert.NotEqual(Vector3.zero, bonesRoot.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0, rider.dalneroVib_MeshPlayer.gameObject.layer);
        Assert.InRange(Hud.dalneroVib_blackScreenPic.alpha, 0.01f, 0.99f);
        // The head bone and rider position are moved by hand so the return can be seen to reset
        // them.
        head.localPosition = new Vector3(1, 2, 3);
        head.localEulerAngles = new Vector3(0, 90, 0);
        rider.transform.localPosition = new Vector3(5, 5, 5);
        // After one second the screen is fully black and the crash still holds. By two seconds the
        // rider is back on the seat with the bones root off and the mesh on layer 8. The head is
        // at (0,1,0) with no rotation, and the rider is at (0,0.5,0).
        Host.Wait(1);
        Assert.True(Hud.dalneroVib_blackScreenPic.alpha >= 1);
        Assert.True(moto.isCrash);
        Host.Wait(1);
        Assert.False(moto.isCrash);
        Assert.Same(seat, rider.transform.parent);
        Assert.False(bonesRoot.activeSelf);
        Assert.Equal(8, rider.dalneroVib_MeshPlayer.gameObject.layer);
        Assert.Equal(new Vector3(0, 1, 0), head.localPosition);
        Assert.Equal(Vector3.zero, head.localEulerAngles);
        Assert.Equal(new Vector3(0, 0.5f, 0), rider.transform.localPosition);
        Assert.True(Hud.dalneroVib_blackScreenPic.alpha < 1);
        // The black screen then fades out, reaching zero alpha within about 0.6 s.
        Host.Wait(0.6f);
        Assert.True(Hud.dalneroVib_blackScreenPic.alpha <= 0);
    }
}
