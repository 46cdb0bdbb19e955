/*
 * Xunit tests that drive the main menu through DalneroClass_ControlInMainMenu, the Escape key and
 * DalneroClass_MainMenuManagerMenu.setState, then check which full screens are active, whether a
 * screen's buttons are enabled, and what state and saved values result. Each test first builds its
 * scene with World.Home() or World.Load(...), and Host advances frames and time and feeds input.
 * The helpers below are shared by all tests. Escape presses the key and runs one frame. Shown
 * names the active screens. Control tells whether every button under a screen is enabled, which is
 * how the tests judge that a screen has input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Runs one frame after the press so the game's per-frame code sees the key before the caller
    /// asserts anything.
    /// </summary>
    static void Escape()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
    }

    // The active full screens, by class name without the prefix; a screen's control is its buttons.
    static string Shown()
    {
        // The order of this array sets the order of names in the result, so PublicMenu always
        // comes before the screen it accompanies. Null instances, such as screens not created in
        // the current scene, are skipped.
        DalneroClass_MenuBase[] screens = { DalneroClass_HomePageMenu.instance, DalneroClass_PublicMenu.instance, DalneroClass_GoldMenu.instance, DalneroClass_MoneyMenu.instance, DalneroClass_AchievementMenu.instance, DalneroClass_SelectMotoMenu.instance, DalneroClass_QuickStartMenu.instance, DalneroClass_CareerMode_Menu.instance };
        // Substring(13) drops the 13-character "DalneroClass_" prefix, e.g. DalneroClass_GoldMenu
        // becomes "GoldMenu". When no screen is active the result is an empty string.
        return string.Join(" ", screens.Where(s => s != null && s.gameObject.activeSelf).Select(s => s.GetType().Name.Substring(13)));
    }

    static bool Control(DalneroClass_MenuBase screen)
    {
        // Passing true includes inactive children, so a hidden button that is disabled still makes
        // the result false. A screen with no buttons counts as having control, since All is true
        // on an empty set.
        return screen.GetComponentsInChildren<UIButton>(true).All(b => b.isEnabled);
    }

    [Fact]
    public void EachScreenSwitchShowsItsScreenWithThePublicBarAndHidesTheOthers()
    {
        World.Home();
        DalneroClass_ControlInMainMenu c = DalneroClass_ControlInMainMenu.instance;
        // Set before the first switch so PublicMenu's gold and money labels can be checked against
        // these values right after it appears.
        DalneroClass_GameData_.gold = 12;
        DalneroClass_GameData_.money = 34;
        void To(Action show, string screen)
        {
            show();
            // Every screen but the home page is expected together with the public bar, e.g.
            // "PublicMenu GoldMenu". The home page is expected alone.
            Assert.Equal(screen == "HomePageMenu" ? screen : "PublicMenu " + screen, Shown());
        }
        To(c.ShowGoldMenu, "GoldMenu");
        Assert.Equal("12", DalneroClass_PublicMenu.instance.goldValue.text);
        Assert.Equal("34", DalneroClass_PublicMenu.instance.moneyValue.text);
        To(c.ShowMoneyMenu, "MoneyMenu");
        To(c.ShowAchieveMenu, "AchievementMenu");
        To(c.ShowSelectMotoMenu, "SelectMotoMenu");
        // ShowSelectTrackMenu brings up QuickStartMenu, not a screen named after tracks.
        To(c.ShowSelectTrackMenu, "QuickStartMenu");
        To(c.showSecondary, "CareerMode_Menu");
        Assert.True(c.CareerModeMenuObj.activeSelf);
        To(c.ShowHomePageMenu, "HomePageMenu");
        // The second pass visits the screens in a different order, so each screen is also left
        // toward a different next screen than in the first pass.
        To(c.ShowSelectTrackMenu, "QuickStartMenu");
        To(c.ShowMoneyMenu, "MoneyMenu");
        To(c.ShowSelectMotoMenu, "SelectMotoMenu");
        To(c.showSecondary, "CareerMode_Menu");
        To(c.ShowAchieveMenu, "AchievementMenu");
        To(c.ShowGoldMenu, "GoldMenu");
        To(c.ShowHomePageMenu, "HomePageMenu");
    }

    [Fact]
    public void OverlaysTakeTheHomePageControlAndTheirHideDestroysThemAndGivesItBack()
    {
        World.Home();
        DalneroClass_ControlInMainMenu c = DalneroClass_ControlInMainMenu.instance;
        void Check(Func<DalneroClass_MenuBase> overlay, Action hide)
        {
            // The overlay is up, yet the set of full screens stays "HomePageMenu" alone, and the
            // home page's buttons are disabled while the overlay is shown.
            Assert.True(overlay().gameObject.activeSelf);
            Assert.Equal("HomePageMenu", Shown());
            Assert.False(Control(DalneroClass_HomePageMenu.instance));
            hide();
            // One frame lets the hide finish before the overlay's instance is expected to be null
            // again.
            Host.Frame();
            Assert.Null(overlay());
            Assert.True(Control(DalneroClass_HomePageMenu.instance));
        }
        // A first run shows the daily bonus over the home page.
        Check(() => DalneroClass_DailyBonus_Menu.instance, c.Hide_DailyBonus);
        // Each overlay is opened only after the previous one has been hidden, so each check sees a
        // single overlay at a time.
        c.ShowSettingMenu();
        Check(() => DalneroClass_SettingMenu.instance, c.HideSettingMenu);
        c.ShowSaleMenu();
        Check(() => DalneroClass_SaleMenu.instance, c.HideSaleMenu);
        c.ShowExitMenu();
        Check(() => DalneroClass_ExitGameMenu.instance, c.HideExitMenu);

        // The pop window is checked without the home-page control test, but its display flag on
        // the controller must be set.
        c.ShowPopWindow_();
        Assert.True(DalneroClass_PopWindowMenu.instance.gameObject.activeSelf && c.isDisplayPopWindow);
        c.HidePopWindow();
        Host.Frame();
        Assert.Null(DalneroClass_PopWindowMenu.instance);

        // The create-player screen is not hidden here. Home-page control stays disabled while it
        // is up.
        c.ShowCreateNameMenu();
        Assert.True(DalneroClass_CreatePlayersMenu.instance.gameObject.activeSelf);
        Assert.False(Control(DalneroClass_HomePageMenu.instance));
    }

    [Fact]
    public void EscapeClosesAPopUpFirstThenAGoldMoneyOrAchievementViewBackToTheStateScreen()
    {
        World.Home();
        DalneroClass_ControlInMainMenu c = DalneroClass_ControlInMainMenu.instance;
        // Setting the state to CareerUI before each view decides where Escape returns. Here the
        // expected result is the career screen with the public bar.
        DalneroClass_MainMenuManagerMenu.instance.setState(GameState.CareerUI);
        foreach (Action view in new Action[] { c.ShowGoldMenu, c.ShowMoneyMenu, c.ShowAchieveMenu })
        {
            view();
            Escape();
            Assert.Equal("PublicMenu CareerMode_Menu", Shown());
            // Closing a view by Escape also clears the controller flag for that view.
            Assert.False(c.isDisplayGoldValue || c.isDisplayMoney || c.isShowAchieveObj);
        }
        // Escaping from these views leaves the game state unchanged.
        Assert.Equal(GameState.CareerUI, DalneroClass_WholeData.GameState_);

        DalneroClass_MainMenuManagerMenu.instance.setState(GameState.SelectMoto);
        // Each pass raises one of the two not-enough pop-up flags over an open pop window on the
        // moto screen.
        foreach (Action flag in new Action[] { () => c.IsShowNotEnoughGold_Pop = true, () => c.IsShowNotEnoughMoney_Pop = true })
        {
            c.ShowGoldMenu();
            c.ShowPopWindow_();
            flag();
            // Both screens' controls are disabled first, so the check after Escape shows the
            // pop-up close restoring input to both of them.
            DalneroClass_SelectMotoMenu.instance.disableControl();
            DalneroClass_PublicMenu.instance.disableControl();
            Escape();
            Assert.Null(DalneroClass_PopWindowMenu.instance);
            Assert.False(c.isDisplayPopWindow || c.IsShowNotEnoughGold_Pop || c.IsShowNotEnoughMoney_Pop);
            Assert.Equal("PublicMenu SelectMotoMenu", Shown());
            Assert.True(Control(DalneroClass_SelectMotoMenu.instance) && Control(DalneroClass_PublicMenu.instance));
        }

        c.ShowMoneyMenu();
        DalneroClass_MoneyMenu.instance.disableControl();
        c.ShowPopWindow_();
        // Here the pop-up is marked as the reward-video kind, with the money screen's control
        // disabled below it.
        c.isShowRewardVideo = true;
        // Gold is changed while the pop-up is open. The gold label reading "7" afterwards shows
        // that closing it refreshes the public bar.
        DalneroClass_GameData_.gold = 7;
        Escape();
        Assert.Null(DalneroClass_PopWindowMenu.instance);
        Assert.False(c.isDisplayPopWindow || c.isShowRewardVideo);
        Assert.Equal("7", DalneroClass_PublicMenu.instance.goldValue.text);
        Assert.True(Control(DalneroClass_MoneyMenu.instance));
    }

    [Fact]
    public void EscapeStepsTheStateBackAndClosesOneHomeOverlayPerPressInOrder()
    {
        World.Home();
        DalneroClass_ControlInMainMenu c = DalneroClass_ControlInMainMenu.instance;
        // Together with the daily bonus from the first run, four overlays are now open at once.
        c.ShowSettingMenu();
        c.ShowSaleMenu();
        c.ShowExitMenu();
        Func<object>[] overlays = { () => DalneroClass_DailyBonus_Menu.instance, () => DalneroClass_SettingMenu.instance, () => DalneroClass_SaleMenu.instance, () => DalneroClass_ExitGameMenu.instance };
        for (int i = 0; i < overlays.Length; i++)
        {
            Escape();
            // After press i, exactly i + 1 overlays are gone. So each press closes one overlay, in
            // the order daily bonus, settings, sale, exit.
            Assert.Equal(i + 1, overlays.Count(o => o() == null));
            Assert.Null(overlays[i]());
        }
        Assert.True(Control(DalneroClass_HomePageMenu.instance));

        // The state steps back one level per press. QuickStart goes to HomePage, while SelectMoto
        // goes to CareerUI first and then to HomePage.
        DalneroClass_MainMenuManagerMenu.instance.setState(GameState.QuickStart);
        Escape();
        Assert.Equal(GameState.HomePage, DalneroClass_WholeData.GameState_);
        Assert.Equal("HomePageMenu", Shown());
        DalneroClass_MainMenuManagerMenu.instance.setState(GameState.SelectMoto);
        Escape();
        Assert.Equal(GameState.CareerUI, DalneroClass_WholeData.GameState_);
        Assert.Equal("PublicMenu CareerMode_Menu", Shown());
        Escape();
        Assert.Equal(GameState.HomePage, DalneroClass_WholeData.GameState_);
        Assert.Equal("HomePageMenu", Shown());
    }

    [Fact]
    public void EscapeDoesNothingWhileLoadingInTheTutorialOrWithTheCreatePlayerScreen()
    {
        // Loading the menu scene brings up a loading screen. The settings overlay opened now must
        // survive an Escape while that screen is present.
        World.Load("menu");
        DalneroClass_ControlInMainMenu.instance.ShowSettingMenu();
        Escape();
        Assert.NotNull(DalneroClass_SettingMenu.instance);
        // About two seconds later the loading screen is gone, so the next two Escapes test the
        // tutorial flag and then the create-player screen as the blocking cause.
        Host.Wait(2.1f);
        Assert.Null(DalneroClass_FakeLoadingMenu.instance);
        DalneroClass_TurtorialController.instance.isInTurtorial = true;
        Escape();
        Assert.NotNull(DalneroClass_SettingMenu.instance);
        DalneroClass_TurtorialController.instance.isInTurtorial = false;
        DalneroClass_ControlInMainMenu.instance.ShowCreateNameMenu();
        Escape();
        Assert.NotNull(DalneroClass_SettingMenu.instance);
    }

    [Fact]
    public void MenuRiderShowsWithTheMotoScreenInTheChosenColourAndHidesWhenLeavingIt()
    {
        World.Home();
        DalneroClass_ControlInMainMenu c = DalneroClass_ControlInMainMenu.instance;
        GameObject rider = DalneroClass_PlayerControlInMenu_.instance.gameObject;
        GameObject body = DalneroClass_PlayerControlInMenu_.instance.dalneroVib_playerBodyObj;
        // The colour index is set before the moto screen is shown. The body texture checked below
        // is picked from AllTexRole_ by this index.
        DalneroClass_WholeData.CurColourIndex = 3;
        c.ShowSelectMotoMenu();
        // Showing and then leaving the moto screen must deactivate both the rider and its body
        // object.
        c.ShowHomePageMenu();
        Assert.False(rider.activeSelf || body.activeSelf);
        c.ShowSelectMotoMenu();
        Assert.True(rider.activeSelf && body.activeSelf);
        // The body's material must be the very object returned by Resources.Load for
        // "materials/playerTex".
        Assert.Same(Resources.Load("materials/playerTex"), body.renderer.material);
        Assert.Same(DalneroClass_VersionManager.instance.AllTexRole_[3], body.renderer.material.mainTexture);
    }

    [Fact]
    public void DailyBonusClaimsDayZeroFirstThenOffersTheNextDayAfterADayWrappingAfterSix()
    {
        // A first run shows the daily bonus, which claims the day on offer.
        World.Home();
        DalneroClass_DayTimerManager t = DalneroClass_DayTimerManager.Instance;
        // After a first run the daily bonus has already claimed day 0. The bonus count is 0, and
        // the last receive time is saved as today's time.
        Assert.Equal(0, PlayerPrefs.GetInt("CanreceiveDays1", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("GetBounsCount1", -1));
        Assert.Equal(DalneroClass_DayTimerManager.GetTodayTime().ToString(), PlayerPrefs.GetString("LastReceiveTime1"));
        // With today already claimed, GetDayBonus returns -1 and no bonus is offered.
        Assert.Equal(-1, t.GetDayBonus());
        Assert.False(t.IsShowBonus());

        // Moving the saved claim time back one day makes the next day available. With 0 days
        // saved, the day on offer is 1.
        PlayerPrefs.SetString("LastReceiveTime1", DateTime.UtcNow.AddDays(-1).ToString());
        Assert.Equal(1, t.GetDayBonus());
        Assert.True(t.IsShowBonus());
        // With day 6 saved, the offered day wraps to 0 instead of 7.
        PlayerPrefs.SetInt("CanreceiveDays1", 6);
        Assert.Equal(0, t.GetDayBonus());
    }

    [Fact]
    public void BackgroundStretchesXOnAWiderScreenAndYOnANarrowerOne()
    {
        try
        {
            // A wide 1600 by 480 screen must give an x scale of 2, to three decimal places, while
            // y stays exactly 1. The narrow 800 by 960 screen below gives the reverse.
            Screen.width = 1600;
            Screen.height = 480;
            World.Load("menu");
            Vector3 s = GameObject.Find("Background").transform.localScale;
            Assert.Equal(2f, s.x, 3);
            Assert.Equal(1f, s.y);
            Screen.width = 800;
            Screen.height = 960;
            World.Load("menu");
            s = GameObject.Find("Background").transform.localScale;
            Assert.Equal(1f, s.x);
            Assert.Equal(2f, s.y, 3);
        }
        finally
        {
            // Runs even when an assertion fails, putting the static screen size back to 1280 by
            // 720 so it does not carry into other tests.
            Screen.width = 1280;
            Screen.height = 720;
        }
    }

    [Fact]
    public void StartGameRacesInTheChosenModeAndLeavingShowsTheTrackOrCareerScreen()
    {
        World.Home();
        // The state is set before the race so that leaving the finished race can return to the
        // quick-start screen.
        DalneroClass_MainMenuManagerMenu.instance.setState(GameState.QuickStart);
        DalneroClass_MainMenuManagerMenu.instance.startGame(RaceType.Quick, PlayMethod.TimeTrail);
        // 3.2 seconds covers the start countdown. A time trial's clock then reads "00:59" and
        // counts down, reading "00:57" two seconds later.
        Host.Wait(3.2f);
        DalneroClass_PlayMenu hud = DalneroClass_PlayMenu.instance;
        Assert.Equal("00:59", hud.dalneroVib_timeCount.text);
        Host.Wait(2);
        Assert.Equal("00:57", hud.dalneroVib_timeCount.text);
        // Nearly no time left, so the next frame ends the time trial. Escape then leaves the race.
        DalneroClass_GameManager.instance.timeTrailTimeLeft = 0.01f;
        Host.Frame();
        Escape();
        Host.Frame();
        Assert.Equal("PublicMenu QuickStartMenu", Shown());

        DalneroClass_MainMenuManagerMenu.instance.startGame(RaceType.Career, PlayMethod.Normal);
        Host.Wait(3.2f);
        // A normal career race shows an elapsed clock in minutes'seconds form, starting at
        // "00'00".
        Assert.Equal("00'00", DalneroClass_PlayMenu.instance.dalneroVib_timeCount.text);
        // Setting the passed laps to LapNum finishes the race. Escaping from it returns to the
        // CareerUI state and its screen.
        GameObject.Find("playerMoto").GetComponent<DalneroClass_RikeController_>().hasPassedLaps = DalneroClass_WholeData.LapNum;
        Host.Frame();
        Escape();
        Host.Frame();
        Assert.Equal(GameState.CareerUI, DalneroClass_WholeData.GameState_);
        Assert.Equal("PublicMenu CareerMode_Menu", Shown());
    }
}
