using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the main menu's state and shows the screen of each state.
/// </summary>
public class DalneroClass_MainMenuManagerMenu : MonoBehaviour
{
    public static DalneroClass_MainMenuManagerMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        // Back from a race the start screen is already passed, so the stored state's screen shows.
        if (!DalneroClass_BeginMenu.IsfirstTimeEnter)
        {
            setState(DalneroClass_WholeData.GameState_, false);
        }
    }

    public void init()
    {
        setState(GameState.HomePage);

        // The daily bonus opens over the home page, which is already set.
        if (DalneroClass_DayTimerManager.Instance.IsShowBonus())
        {
            DalneroClass_ControlInMainMenu.instance.ShowDailyBonusMenu();
        }
    }

    public void setState(GameState state, bool isChange = true)
    {
        if (isChange)
        {
            DalneroClass_WholeData.GameState_ = state;
        }

        // Any other state changes no screen.
        switch (state)
        {
            case GameState.HomePage:
                DalneroClass_ControlInMainMenu.instance.ShowHomePageMenu();
                break;
            case GameState.QuickStart:
                DalneroClass_ControlInMainMenu.instance.ShowSelectTrackMenu();
                break;
            case GameState.CareerUI:
                DalneroClass_ControlInMainMenu.instance.showSecondary();
                break;
            case GameState.SelectMoto:
                DalneroClass_ControlInMainMenu.instance.ShowSelectMotoMenu();
                break;
        }
    }

    // What the track, career and moto screens' start buttons call.
    public void startGame(RaceType raceType, PlayMethod playMethod)
    {
        // Kept in static WholeData so they outlive the scene load.
        DalneroClass_WholeData.Cur_RaceType = raceType;
        DalneroClass_WholeData.Cur_PlayMethod = playMethod;
        SceneManager.LoadScene("race");
    }

    public void dalneroFunc_HidePopWindow()
    {
        DalneroClass_ControlInMainMenu.instance.HidePopWindow();
    }

    public void dalneroFunc_hideDailyBonus()
    {
        DalneroClass_ControlInMainMenu.instance.Hide_DailyBonus();
    }

    public void hideSetting()
    {
        DalneroClass_ControlInMainMenu.instance.HideSettingMenu();
    }

    public void dalneroFunc_hideSale()
    {
        DalneroClass_ControlInMainMenu.instance.HideSaleMenu();
    }
}
