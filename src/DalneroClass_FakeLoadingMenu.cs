using UnityEngine;

/// <summary>
/// The loading screen of the menu scene.
/// </summary>
public class DalneroClass_FakeLoadingMenu : MonoBehaviour
{
    public static DalneroClass_FakeLoadingMenu instance;

    public float loadingTime = 2f;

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
        Invoke("loadingOver", loadingTime);
    }

    void loadingOver()
    {
        Destroy(gameObject);

        // Only the first loading of the process starts the menu; back from a race the menu
        // manager has already shown the stored state.
        if (DalneroClass_Terrace.ISWaitFake_LoadingOver)
        {
            return;
        }
        DalneroClass_Terrace.ISWaitFake_LoadingOver = true;

        // The start screen was tapped while loading, so the menu starts now.
        if (!DalneroClass_BeginMenu.IsfirstTimeEnter)
        {
            DalneroClass_MainMenuManagerMenu.instance.init();
        }
    }
}
