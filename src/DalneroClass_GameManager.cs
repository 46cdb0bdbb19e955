/*
 * Drives one race from Update. It counts down whole seconds from 3, then runs the race clock and
 * watches the player's laps, ending the race by lap count, by the time-trial clock or by
 * knock-outs. getMotoRank orders the motos still active by laps, then distance. setState stores
 * the state in DalneroClass_WholeData and switches the screen and time scale; the QuickStart and
 * CareerUI states return to the menu scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a race: the countdown, the clock of each mode, laps, knock-outs, ranks and the end, and
/// the state of the race scene.
/// </summary>
public class DalneroClass_GameManager : MonoBehaviour
{
    public static DalneroClass_GameManager instance;

    // The motos of the race; the player's is at playerLoadID.
    public DalneroClass_RikeController_[] motos;

    public int playerLoadID;

    /// <summary>
    /// Seconds between knock-outs; the clock restarts from this value after each one.
    /// </summary>
    public float knockOutTime = 30f;

    public float timeTrailTime = 60f;

    // Time trial: seconds added for each lap.
    public float lapAddTime = 10f;

    [HideInInspector]
    public bool startRace, isDetectSpeed, hasComplete, isSwitchVision;

    [HideInInspector]
    public int startRaceTime;

    [HideInInspector]
    public float levelTime, knockOutLeftTime, timeTrailTimeLeft;

    float countDownTime;
    int shownLaps;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Both mode clocks start full, and the countdown starts by showing 3.
    /// </summary>
    void Start()
    {
        knockOutLeftTime = knockOutTime;
        timeTrailTimeLeft = timeTrailTime;
        DalneroClass_PlayMenu.instance.init();

        startRaceTime = 3;
        DalneroClass_PlayMenu.instance.showStartTime(startRaceTime);
    }

    void Update()
    {
        // Until the start only the countdown runs, and none of the clocks move.
        if (!startRace)
        {
            countDown();
            return;
        }
        if (hasComplete)
        {
            return;
        }

        levelTime += Time.deltaTime;

        DalneroClass_RikeController_ player = motos[playerLoadID];
        // shownLaps starts at 0, so each change in the player's lap count is shown once. In time
        // trial each lap adds lapAddTime, e.g. 4 seconds left become 14.
        if (player.hasPassedLaps != shownLaps)
        {
            shownLaps = player.hasPassedLaps;
            DalneroClass_PlayMenu.instance.showLaps();
            if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
            {
                timeTrailTimeLeft += lapAddTime;
                DalneroClass_PlayMenu.instance.showAddTimeHint(lapAddTime);
            }
        }

        // Knock-out races never end on LapNum, only through knockOut.
        if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
        {
            knockOutLeftTime -= Time.deltaTime;
            if (knockOutLeftTime <= 0)
            {
                knockOut();
            }
        }
        else if (player.hasPassedLaps >= DalneroClass_WholeData.LapNum)
        {
            complete();
        }
        else if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
        {
            // The clock is clamped to 0 so the results never show a negative time.
            timeTrailTimeLeft -= Time.deltaTime;
            if (timeTrailTimeLeft <= 0)
            {
                timeTrailTimeLeft = 0;
                complete();
            }
        }
    }

    void countDown()
    {
        // Leftover time carries over: a frame that brings the total to 1.2 seconds counts one
        // second and keeps 0.2. So 3, 2, 1 and 0 follow about a second apart.
        countDownTime += Time.deltaTime;
        if (countDownTime < 1)
        {
            return;
        }
        countDownTime -= 1;

        startRaceTime--;
        DalneroClass_PlayMenu.instance.showStartTime(startRaceTime);
        if (startRaceTime == 0)
        {
            // The play screen is shown before the start so that "go" stays up for a second.
            setState(GameState.Play);
            startRace = true;
            isDetectSpeed = true;
            Invoke("hideStartTime", 1);
        }
    }

    void hideStartTime()
    {
        DalneroClass_PlayMenu.instance.hideStartTime();
    }

    // The last-ranked moto still in is out; the race ends when the player is out or alone.
    void knockOut()
    {
        // Finds the active moto with the largest rank number. The strict comparison keeps the
        // lower index when two motos share a rank.
        int lastID = 0;
        for (int i = 0; i < motos.Length; i++)
        {
            if (motos[i].gameObject.activeSelf && getMotoRank(i) > getMotoRank(lastID))
            {
                lastID = i;
            }
        }

        DalneroClass_PlayMenu.instance.showOutFlag(motos[lastID].name);
        motos[lastID].gameObject.SetActive(false);
        knockOutLeftTime = knockOutTime;

        // The race also ends when only one moto is left active.
        if (lastID == playerLoadID || motos.Count(m => m.gameObject.activeSelf) == 1)
        {
            complete();
        }
    }

    // 1 + the motos still in that have passed more laps, or as many and are further along.
    public int getMotoRank(int id)
    {
        // For example, the player with 2 laps ranks 3 behind a moto with 3 laps and another with 2
        // laps and more distance. Motos with equal laps and distance do not count against each
        // other and share a rank.
        DalneroClass_RikeController_ moto = motos[id];
        int rank = 1;
        foreach (DalneroClass_RikeController_ other in motos)
        {
            if (other == moto || !other.gameObject.activeSelf)
            {
                continue;
            }
            if (other.hasPassedLaps > moto.hasPassedLaps || (other.hasPassedLaps == moto.hasPassedLaps && other.distance > moto.distance))
            {
                rank++;
            }
        }
        return rank;
    }

    void complete()
    {
        hasComplete = true;
        setState(GameState.Complete);
    }

    public void setState(GameState state)
    {
        DalneroClass_WholeData.GameState_ = state;

        switch (state)
        {
            // Play sets the time scale back to 1 after Pause set it to 0.
            case GameState.Play:
                Time.timeScale = 1;
                DalneroClass_ControlInPlaygameMenu.instance.ShowPlayMenu();
                break;
            case GameState.Pause:
                Time.timeScale = 0;
                DalneroClass_ControlInPlaygameMenu.instance.ShowPauseMenu();
                break;
            // The time scale is left as it is when the race completes.
            case GameState.Complete:
                DalneroClass_ControlInPlaygameMenu.instance.ShowCompleteMenu();
                break;
            case GameState.QuickStart:
            case GameState.CareerUI:
                // The time scale is restored before the menu loads, so leaving from a paused race
                // does not carry a frozen clock into the menu.
                Time.timeScale = 1;
                SceneManager.LoadScene("menu");
                break;
        }
    }
}
