/*
 * Promo panel showing three pages of other games. On each enable it generates a random
 * review-count string per page and, after 0.1 s, loads the three page images from
 * MoreGames.Instance.big_sprite. Update then slides the content on a nine-second cycle and keeps
 * the icon, title, count and dot colors in step with the static _index. Buttons open the current
 * page's link through MoreGames, close the panel, or act as a quit dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UISdkInterstitial : MonoBehaviour {
    [HideInInspector]
    public GameObject thisGame;
    [HideInInspector]
    public GameObject[] sprites;
    [HideInInspector]
    public GameObject[] dots;
    [HideInInspector]
    public GameObject iconObj;
    [HideInInspector]
    public GameObject btnDownload;
    [HideInInspector]
    public GameObject btnClose;
    [HideInInspector]
    public GameObject lable_gameName;
    [HideInInspector]
    public GameObject lable_pinglunNum;
    [HideInInspector]
    public bool isQuit;
    float timer = 0;

    [HideInInspector]
    public GameObject[] bigPic;
    [HideInInspector]
    public string[] bigURL;
    /// <summary>
    /// Slide speed, in local units per unscaled second.
    /// </summary>
    float bounceFri = 3000;

    #region new code

    public Transform content;

    public float distance;

    Vector3 contentVec;

    public float time;

    /// <summary>
    /// Set only in Start, so Instance is null until the panel has started once.
    /// </summary>
    private static UISdkInterstitial _instance = null;

    public static UISdkInterstitial Instance
    {
        get
        {
            return _instance;
        }
    }

    public Image dot1;
    public Image dot2;
    public Image dot3;

    public RawImage[] pop_image;
    public static int _index;
    public RawImage pop_icon;
    public Text pop_name;
    public Text pop_pinglun;
    private string[] pinglunNum = new string[3];

    void Start()
    {
        _instance = this;

        InvokeRepeating("UpdateCurBanner", 2f, 2f);
        InvokeRepeating("CheckDot", 0f, 0.5f);

    }

    void Update()
    {
        UpdateScroll();
    }

    void UpdateCurBanner()
    {
    }

    void OnEnable()
    {
        time = 0;
        // One count per page index 0 to 2, regenerated on every enable and fixed while the panel
        // stays shown.
        for (int i = 0; i < pinglunNum.Length; ++i)
        {
            pinglunNum[i] = GetPinglunNum();
        }
        StartCoroutine(Init());
    }

    void OnDisable()
    {
        // Resets so the next enable starts again at page 0.
        _index = 0;
        time = 0;
    }

    public void UpdateScroll()
    {
        time += Time.deltaTime;

        // Timeline: page 0 sits at x = 892 for 3 s. The content then slides left at 3000 units/s
        // and stops at 0, page 1, after about 0.3 s. Between 6 and 9 s it slides to -892, page 2.
        // After 9 s it jumps back to 892 and the clock restarts.
        if (time > 3 && distance > 0)
        {
            distance -= Time.unscaledDeltaTime * bounceFri;
            if (distance < 0)
            {
                distance = 0;
            }
            dot1.color = Color.white;
            dot2.color = Color.gray;
            dot3.color = Color.white;
            _index = 1;
        }
        if (time > 6 && time < 9)
        {
            distance -= Time.unscaledDeltaTime * bounceFri;
            if (distance < -892)
            {
                distance = -892;
            }
            dot1.color = Color.white;
            dot2.color = Color.white;
            dot3.color = Color.gray;

            _index = 2;
        }
        if (time > 9)
        {
            distance = 892;
            dot3.color = Color.white;
            dot2.color = Color.white;
            dot1.color = Color.gray;
            time = 0;
            _index = 0;
        }
        // The position is written every frame, even when unchanged, before the page info is
        // refreshed from _index.
        contentVec = new Vector3(distance, 0, 0);
        content.localPosition = contentVec;
        UpdateCurGamePage();
    }

    IEnumerator Init()
    {

        yield return new WaitForSeconds(0.1f);
        // Requires big_sprite to hold at least as many textures as pop_image has entries.
        for (int i = 0; i < pop_image.Length; ++i)
        {
            pop_image[i].texture = MoreGames.Instance.big_sprite[i];
        }

        distance = 892;
        _index = 0;
        contentVec = new Vector3(distance, 0, 0);
        content.localPosition = contentVec;
        dot1.color = Color.gray;
        dot2.color = Color.white;
        dot3.color = Color.white;
    }

    void UpdateCurGamePage()
    {
        
        pop_icon.texture = MoreGames.Instance.GetBannerIconTexture(_index);
        pop_name.text = MoreGames.Instance.GetBannerTitle(_index);
        // _index must stay within 0 to 2 to index pinglunNum.
        pop_pinglun.text = pinglunNum[_index];
    }

    string GetPinglunNum()
    {
        // Example: 3456 gives "(3,456)" and 3045 gives "(3,045)".
        int num = UnityEngine.Random.Range(1000, 5000);
        int a = num / 1000;
        int b = num % 1000;
        return "(" + a + "," + b.ToString("000") + ")";
    }

    void CheckDot()
    {
    }

    public void OpenBigURL()
    {
        MoreGames.Instance.ClickSpecialUrl(_index);
    }

    /// <summary>
    /// The buttons here and OnDownloadClick all open the link for the page currently shown.
    /// </summary>
    void OpenCurBannerUrl(GameObject _obj)
    {
        MoreGames.Instance.ClickSpecialUrl(_index);
    }

    #endregion

    /// <summary>
    /// 点击退出游戏页 上的 No 按钮时调用
    /// </summary>
    public void QuitGame_BtnNo()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击退出游戏页 上的 Yes 按钮时调用
    /// </summary>
    public void QuitGame_BtnYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// 点击退出游戏页 上的 MoreGame 按钮时调用
    /// </summary>
    public void QuitGame_BtnMoreGame()
    {
        CytarenSdk.Instance.OpenMoreGame();
    }

    /// <summary>
    /// 点击插屏关闭按钮 上的 按钮时调用
    /// </summary>
    public void OnBtnCloseClick(GameObject _obj)
    {
        gameObject.SetActive(false);
    }

    public void OnDownloadClick()
    {
        MoreGames.Instance.ClickSpecialUrl(_index);
    }
}
