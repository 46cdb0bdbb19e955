using UnityEngine;

/// <summary>
/// The race tutorial: each hint waits for its button, and a passed step is saved.
/// </summary>
public class DalneroClass_TurtorialController : MonoBehaviour
{
    public static DalneroClass_TurtorialController instance;

    [HideInInspector]
    public bool isInTurtorial;

    // Step 3 is the throttle, step 7 the brake.
    [HideInInspector]
    public int curStep = 3;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void onHintBrake()
    {
        curStep = 7;
        isInTurtorial = true;
    }

    public void onButtonClick()
    {
        DalneroClass_GameData_.hasPassTutorial[curStep] = true;
        isInTurtorial = false;
        DalneroClass_GameData_.saveData();
    }
}
