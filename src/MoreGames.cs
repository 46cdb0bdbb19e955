using UnityEngine;

/// <summary>
/// The ad helper's list of other games and banners, filled in the inspector.
/// </summary>
public class MoreGames : MonoBehaviour
{
    public static MoreGames Instance;

    public static int count;

    public string[] titles;
    public string[] descriptions;
    public string[] urls;
    public Texture[] icons;
    public string[] bannerTitles;
    public Texture[] bannerIcons;
    public string[] specialUrls;
    public Texture[] big_sprite;

    void Awake()
    {
        Instance = this;
        // count comes from urls alone; the other arrays are read at the same indexes.
        count = urls.Length;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// An index outside the array throws IndexOutOfRangeException, as do the other getters.
    /// </summary>
    public Texture GetNormalIconTexture(int index)
    {
        return icons[index];
    }

    public string GetMoreGameTitle(int index)
    {
        return titles[index];
    }

    public string GetMoreGameDes(int index)
    {
        return descriptions[index];
    }

    public void ClickUrl(int index)
    {
        Application.OpenURL(urls[index]);
    }

    public Texture GetBannerIconTexture(int index)
    {
        return bannerIcons[index];
    }

    public string GetBannerTitle(int index)
    {
        return bannerTitles[index];
    }

    public void ClickSpecialUrl(int index)
    {
        Application.OpenURL(specialUrls[index]);
    }

    public void CloseMoreGames()
    {
        // Closes only the first active page found, and does nothing when none is open.
        UISdkMoreGame page = FindObjectOfType<UISdkMoreGame>();
        if (page != null)
        {
            page.gameObject.SetActive(false);
        }
    }

    public static void RateCurApp()
    {
        // Opens the store page of this app's identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
