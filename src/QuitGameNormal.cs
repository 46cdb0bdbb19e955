using UnityEngine;

/// <summary>
/// Opens the ad helper's quit page.
/// </summary>
public class QuitGameNormal : MonoBehaviour
{
    public static QuitGameNormal Instance;

    // The page that holds UISdkInterstitial.
    public GameObject quitPage;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ShowUI()
    {
        quitPage.SetActive(true);
    }
}
