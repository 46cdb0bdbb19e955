/*
 * Switches the in-race interface between the play, pause and completion panels and maps Escape to
 * pause, resume or leave the result screen. Each show method displays its target and hides the
 * other two, removing play input where needed, then unloads unused assets and forces a garbage
 * collection. Update acts only once the race has started, no fake loading menu exists and the
 * tutorial is not active. It hands state changes to the game manager rather than calling the show
 * methods itself.
 */
using System;
using UnityEngine;

public class DalneroClass_ControlInPlaygameMenu : MonoBehaviour
{
    public static DalneroClass_ControlInPlaygameMenu instance;

    private void Awake()
    {
        DalneroClass_ControlInPlaygameMenu.instance = this;
    }

    private void OnDestroy()
    {
        DalneroClass_ControlInPlaygameMenu.instance = null;
    }

    public void reset()
    {
        // Delegates to the play menu without a null check, so the play menu instance must exist.
        DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenureset();
    }

    /// <summary>
    /// Play input is removed so the race controls stop responding while results are shown, and any
    /// pause panel is closed.
    /// </summary>
    public void ShowCompleteMenu()
    {
        if (DalneroClass_Complete_Menu.instance == null)
        {
            UnityEngine.Object.Instantiate(Resources.Load("UI/UIComplete"));
        }
        if (DalneroClass_Complete_Menu.instance != null)
        {
            DalneroClass_Complete_Menu.instance.show();
        }
        if (DalneroClass_PlayMenu.instance != null)
        {
            DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
        }
        if (DalneroClass_PauseMenu.instance != null)
        {
            DalneroClass_PauseMenu.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Play input is removed before the play panel is hidden, and a completion panel left open is
    /// closed.
    /// </summary>
    public void ShowPauseMenu()
    {
        if(DalneroClass_PauseMenu.instance == null)
        {
            UnityEngine.Object.Instantiate( Resources.Load("UI/UIPause")  );
        }
        if(DalneroClass_PauseMenu.instance != null)
        {
            DalneroClass_PauseMenu.instance.show();
        }

        if (DalneroClass_PlayMenu.instance != null)
        {
            DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
            DalneroClass_PlayMenu.instance.hide();
        }
        
        if (DalneroClass_Complete_Menu.instance != null)
        {
            DalneroClass_Complete_Menu.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Unlike the other two show methods, this does not create the play panel from a prefab. It
    /// only re-shows an existing one and re-enables its input.
    /// </summary>
    public void ShowPlayMenu()
    {
        if (DalneroClass_PlayMenu.instance != null)
        {
            DalneroClass_PlayMenu.instance.show();
            DalneroClass_PlayMenu.instance.MenuEnableControl();
        }

        if (DalneroClass_PauseMenu.instance != null)
        {
            DalneroClass_PauseMenu.instance.hide();
        }
        
        if (DalneroClass_Complete_Menu.instance != null)
        {
            DalneroClass_Complete_Menu.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && DalneroClass_FakeLoadingMenu.instance == null && !DalneroClass_TurtorialController.instance.isInTurtorial && DalneroClass_GameManager.instance.startRace)
        {
            if (DalneroClass_WholeData.GameState_ == GameState.Play)
            {
                DalneroClass_GameManager.instance.setState(GameState.Pause);
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.Pause)
            {
                DalneroClass_GameManager.instance.setState(GameState.Play);
            }
            else if (DalneroClass_WholeData.GameState_ == GameState.Complete)
            {
                if (DalneroClass_Terrace.isFullScreenSmallShowing())
                {
                    DalneroClass_Terrace.hideFullScreenSmall();
                }
                else if (DalneroClass_RateMenu.instance != null)
                {
                    if (DalneroClass_Complete_Menu.instance != null)
                    {
                        DalneroClass_Complete_Menu.instance.enableControl();
                    }
                    DalneroClass_RateMenu.instance.hide();
                }
                else
                {
                    DalneroClass_GameData_.saveAllData();
                    if (DalneroClass_WholeData.Cur_RaceType == RaceType.Quick)
                    {
                        DalneroClass_GameManager.instance.setState(GameState.QuickStart);
                    }
                    else
                    {
                        DalneroClass_GameManager.instance.setState(GameState.CareerUI);
                    }
                }
            }
        }
    }
}
