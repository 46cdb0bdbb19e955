/*
 * Coordinates which main-menu panels are visible and how the Escape key backs out of them.
 * Full-screen menus (achievement, gold, money, career, select-moto, quick-start, home page) follow
 * one pattern: hide every other full-screen panel that currently exists, unload unused assets and
 * force a garbage collection, then create the target from a Resources prefab if its static
 * instance is null and call its show method. Overlay menus (daily bonus, exit, sale, setting,
 * create-player) leave other panels alone and instead disable or re-enable the home page's
 * controls around themselves. The public flags are never set to true in this class; Update reads
 * them, clears them and, when none apply, steps back according to the current game state.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DalneroClass_ControlInMainMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Every other menu is reached the same way through its
    /// own static instance, so a null instance here and below means that panel is not currently
    /// loaded.
    /// </summary>
    public static DalneroClass_ControlInMainMenu instance;
    /// <summary>
    /// Activated by showSecondary when no career menu instance exists, instead of being loaded from
    /// Resources, so it must be assigned in the Inspector. The FormerlySerializedAs attributes keep
    /// values that were saved under the older field names.
    /// </summary>
    [FormerlySerializedAs("UICareerModeObj")]
    public GameObject CareerModeMenuObj;

    /// <summary>
    /// These flags are hidden from the Inspector. Update checks them in a fixed priority: the
    /// pop-up group first, then gold, money and achievement.
    /// </summary>
    [FormerlySerializedAs("isShowAchievement")]
    [HideInInspector]
    public bool isShowAchieveObj = false;
    [FormerlySerializedAs("isShowGold")]
    [HideInInspector] public bool isDisplayGoldValue = false;
    [FormerlySerializedAs("isShowMoney")]
    [HideInInspector] public bool isDisplayMoney = false;
    /// <summary>
    /// Gates the three pop-up sub-flags below. Update ignores a sub-flag unless this is also true,
    /// and clears both together.
    /// </summary>
    [FormerlySerializedAs("isShowPopWindow")]
    [HideInInspector] public bool isDisplayPopWindow = false;
    [FormerlySerializedAs("isShowMoneyNotEnoughPop")]
    [HideInInspector] public bool IsShowNotEnoughMoney_Pop = false;
    [FormerlySerializedAs("isShowGoldNotEnoughPop")]
    [HideInInspector] public bool IsShowNotEnoughGold_Pop = false;
    [FormerlySerializedAs("isShowVideoReward")]
    [HideInInspector] public bool isShowRewardVideo = false;

    private void Awake()
    {
        // Update dereferences this static field, so the component must have run Awake before
        // Escape is handled.
        DalneroClass_ControlInMainMenu.instance = this;
    }

    /// <summary>
    /// Closes the daily bonus overlay and gives input back to the home page, undoing
    /// ShowDailyBonusMenu.
    /// </summary>
    public void Hide_DailyBonus()
    {
        if(DalneroClass_DailyBonus_Menu.instance != null)
        {
            DalneroClass_DailyBonus_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.enableControl();
        }

        // Runs after the panel is hidden, so assets it no longer references can be released. The
        // exit, sale and setting hide methods below use the same close-then-unload pattern.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void HideExitMenu()
    {
        if (DalneroClass_ExitGameMenu.instance != null)
        {
            DalneroClass_ExitGameMenu.instance.HideExitGameMenu();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Unlike the other hide methods, this one does not re-enable the home page. In the Escape
    /// path, Update restores control on the public and select-moto menus itself after closing a
    /// pop-up.
    /// </summary>
    public void HidePopWindow()
    {
        if (DalneroClass_PopWindowMenu.instance != null)
        {
            DalneroClass_PopWindowMenu.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void HideSaleMenu()
    {
        if (DalneroClass_SaleMenu.instance != null)
        {
            DalneroClass_SaleMenu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void HideSettingMenu()
    {
        if (DalneroClass_SettingMenu.instance != null)
        {
            DalneroClass_SettingMenu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    private void OnDestroy()
    {
        // Clears the static field so other scripts see null once this object is destroyed, instead
        // of a reference to a dead component.
        DalneroClass_ControlInMainMenu.instance = null;
    }

    /// <summary>
    /// Hides every full-screen panel except the achievement one, then frees memory before loading
    /// the public panel and the achievement panel.
    /// </summary>
    public void ShowAchieveMenu()
    {
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if (DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Two separate checks rather than if/else: Instantiate is expected to register the new
        // panel's instance during its Awake, so the second check can show a freshly created panel
        // in the same call. If the prefab does not register, nothing is shown.
        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }

        if (DalneroClass_AchievementMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIAchievement"));
        }
        if(DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.ShowUI();
        }
        
    }

    /// <summary>
    /// An overlay: no panels are hidden and no assets are unloaded. Only the home page's input is
    /// disabled.
    /// </summary>
    public void ShowCreateNameMenu()
    {
        if (DalneroClass_CreatePlayersMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UICreatePlayer"));
        }
        if (DalneroClass_CreatePlayersMenu.instance != null)
        {
            DalneroClass_CreatePlayersMenu.instance.show();
        }

        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.disableControl();
        }
    }

    /// <summary>
    /// Disables home page input before the overlay appears. Hide_DailyBonus re-enables it.
    /// </summary>
    public void ShowDailyBonusMenu()
    {
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.disableControl();
        }
        if (DalneroClass_DailyBonus_Menu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIDailyBonus"));
        }
        if (DalneroClass_DailyBonus_Menu.instance != null)
        {
            DalneroClass_DailyBonus_Menu.instance.show();
        }
    }

    public void ShowExitMenu()
    {
        if (DalneroClass_ExitGameMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIExit"));
        }
        if (DalneroClass_ExitGameMenu.instance != null)
        {
            DalneroClass_ExitGameMenu.instance.show();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.disableControl();
        }
    }

    /// <summary>
    /// The same hide, unload, create and show sequence as ShowAchieveMenu. The gold panel itself is
    /// not hidden first because it is the target.
    /// </summary>
    public void ShowGoldMenu()
    {
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if (DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if(DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }

        if(DalneroClass_GoldMenu.instance == null)
        {
            UnityEngine.Object.Instantiate( Resources.Load("UI/UIGold")  );
        }
        if(DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.Goldmenu_show();
        }

    }

    /// <summary>
    /// This is the only navigation method that hides the shared public panel rather than showing
    /// it. The home page is then created if needed and shown.
    /// </summary>
    public void ShowHomePageMenu()
    {
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.hide();
        }
        if (DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if(DalneroClass_HomePageMenu.instance == null)
        {
            UnityEngine.Object.Instantiate( Resources.Load("UI/UIHomePage")  );
        }
        if(DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.showHomePageMenu();
        }
    }

    /// <summary>
    /// Hides the gold panel first and every other full-screen panel except money, then shows the
    /// public panel and the money panel.
    /// </summary>
    public void ShowMoneyMenu()
    {
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if (DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }



        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }

        if(DalneroClass_MoneyMenu.instance == null)
        {
            UnityEngine.Object.Instantiate( Resources.Load("UI/UIMoney")  );
        }
        if(DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.MoneyMenuShow();
        }
    }

    /// <summary>
    /// Shows the pop-up without changing any flag or any other panel's input. Callers are left to
    /// set isDisplayPopWindow and a sub-flag, which Update later reads to close it.
    /// </summary>
    public void ShowPopWindow_()
    {
        if (DalneroClass_PopWindowMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPopWindow"));
        }
        if (DalneroClass_PopWindowMenu.instance != null)
        {
            DalneroClass_PopWindowMenu.instance.dalneroFunc_showPopWin();
        }
    }

    public void ShowSaleMenu()
    {
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.disableControl();
        }
        if (DalneroClass_SaleMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UISale"));
        }
        if (DalneroClass_SaleMenu.instance != null)
        {
            DalneroClass_SaleMenu.instance.show();
        }
    }

    /// <summary>
    /// Opens career mode. The career panel is the target, so it is the one full-screen panel not
    /// hidden here.
    /// </summary>
    public void showSecondary()
    {
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if(DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }
        // When no career instance exists, the scene object is activated rather than loaded from a
        // prefab. Activation is expected to run its Awake and set the instance, so the next check
        // can call show.
        if(DalneroClass_CareerMode_Menu.instance == null)
        {
            instance.CareerModeMenuObj.SetActive(true);
        }
        if(DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.show();
        }
    }

    /// <summary>
    /// Hides every full-screen panel except select-moto, then loads the select-moto prefab if
    /// needed and shows it.
    /// </summary>
    public void ShowSelectMotoMenu()
    {
        if (DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }

        if (DalneroClass_SelectMotoMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UISelecteMoto"));
        }
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.show();
        }
    }

    /// <summary>
    /// Opens the quick-start panel. It hides select-moto, career, home, gold, money and
    /// achievement, but not the quick-start panel, which is shown afterwards.
    /// </summary>
    public void ShowSelectTrackMenu()
    {
        if (DalneroClass_SelectMotoMenu.instance != null)
        {
            DalneroClass_SelectMotoMenu.instance.hide();
        }
        if (DalneroClass_CareerMode_Menu.instance != null)
        {
            DalneroClass_CareerMode_Menu.instance.hide();
        }
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.hide();
        }
        if (DalneroClass_GoldMenu.instance != null)
        {
            DalneroClass_GoldMenu.instance.hide();
        }
        if (DalneroClass_MoneyMenu.instance != null)
        {
            DalneroClass_MoneyMenu.instance.hide();
        }
        if (DalneroClass_AchievementMenu.instance != null)
        {
            DalneroClass_AchievementMenu.instance.hideUI();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (DalneroClass_PublicMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.show();
        }

        if(DalneroClass_QuickStartMenu.instance == null)
        {
            UnityEngine.Object.Instantiate( Resources.Load("UI/UIQuickStart")  );
        }
        if(DalneroClass_QuickStartMenu.instance != null)
        {
            DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameShow();
        }
    }

    /// <summary>
    /// An overlay like daily bonus: home page input is disabled, and HideSettingMenu restores it.
    /// </summary>
    public void ShowSettingMenu()
    {
        if (DalneroClass_HomePageMenu.instance != null)
        {
            DalneroClass_HomePageMenu.instance.disableControl();
        }
        if (DalneroClass_SettingMenu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UISetting"));
        }
        if (DalneroClass_SettingMenu.instance != null)
        {
            DalneroClass_SettingMenu.instance.show();
        }
    }

    /// <summary>
    /// Escape is handled only when no fake loading menu exists and the tutorial is not active. The
    /// tutorial controller's instance must exist for this check to run.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && DalneroClass_FakeLoadingMenu.instance == null && !DalneroClass_TurtorialController.instance.isInTurtorial)
        {
            // Only one pop-up is closed per press, checked in the order gold, money, reward video.
            // If isDisplayPopWindow is true but no sub-flag is set, this press does nothing.
            if (DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow)
            {
                if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop)
                {
                    DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop = false;
                    DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
                    DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
                    if (DalneroClass_PublicMenu.instance != null)
                    {
                        DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
                    }
                    if (DalneroClass_SelectMotoMenu.instance != null)
                    {
                        DalneroClass_SelectMotoMenu.instance.enableControl();
                    }
                    DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
                }
                else if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop)
                {
                    DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop = false;
                    DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
                    DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
                    if (DalneroClass_PublicMenu.instance != null)
                    {
                        DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
                    }
                    if (DalneroClass_SelectMotoMenu.instance != null)
                    {
                        DalneroClass_SelectMotoMenu.instance.enableControl();
                    }
                    DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
                }
                else if (DalneroClass_ControlInMainMenu.instance.isShowRewardVideo)
                {
                    DalneroClass_ControlInMainMenu.instance.isShowRewardVideo = false;
                    DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
                    DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
                    if (DalneroClass_PublicMenu.instance != null)
                    {
                        DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
                        DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
                    }
                    if (DalneroClass_MoneyMenu.instance != null)
                    {
                        DalneroClass_MoneyMenu.instance.enableControl();
                    }
                    else if (DalneroClass_GoldMenu.instance != null)
                    {
                        DalneroClass_GoldMenu.instance.enableControl_GoldMenu();
                    }
                    else if (DalneroClass_SelectMotoMenu.instance != null)
                    {
                        DalneroClass_SelectMotoMenu.instance.enableControl();
                    }
                }
            }
            else if (DalneroClass_ControlInMainMenu.instance.isDisplayGoldValue)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
                DalneroClass_ControlInMainMenu.instance.isDisplayGoldValue = false;
            }
            else if (DalneroClass_ControlInMainMenu.instance.isDisplayMoney)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
                DalneroClass_ControlInMainMenu.instance.isDisplayMoney = false;
            }
            else if (DalneroClass_ControlInMainMenu.instance.isShowAchieveObj)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
                DalneroClass_ControlInMainMenu.instance.isShowAchieveObj = false;
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.QuickStart)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.CareerUI)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.SelectMoto)
            {
                DalneroClass_MainMenuManagerMenu.instance.setState(GameState.CareerUI);
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.HomePage)
            {
                // On the home page, a showing small full-screen overlay is closed first.
                // Otherwise, and only while no create-player menu exists, the first open overlay
                // is closed in the order daily bonus, setting, sale, exit. With none open, Escape
                // does nothing here.
                if (DalneroClass_Terrace.isFullScreenSmallShowing())
                {
                    DalneroClass_Terrace.hideFullScreenSmall();
                }
                else if (DalneroClass_CreatePlayersMenu.instance == null)
                {
                    if (DalneroClass_DailyBonus_Menu.instance != null)
                    {
                        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideDailyBonus();
                    }
                    else if (DalneroClass_SettingMenu.instance != null)
                    {
                        DalneroClass_MainMenuManagerMenu.instance.hideSetting();
                    }
                    else if (DalneroClass_SaleMenu.instance != null)
                    {
                        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideSale();
                    }
                    else if (DalneroClass_ExitGameMenu.instance != null)
                    {
                        // The exit menu is closed directly through this class, while the other
                        // overlays are closed through the main menu manager.
                        this.HideExitMenu();
                    }
                }
            }
        }
    }

    
}
