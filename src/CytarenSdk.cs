/*
 * A persistent singleton that connects the game to Android ad and payment services. Start calls
 * OnInit, which does the SDK setup once per process, guarded by the static IsAdInitDone. That
 * setup fetches the Android activity, initializes Unity Ads, creates an AdMob rewarded video and,
 * on Android, an AdMob interstitial and banner. Rewarded video tries AdMob first and falls back to
 * the Unity Ads placement "rewardedVideo"; completion callbacks are kept in static fields until
 * the ad reports its result. Payment results come in through OnPaySuccess and PaySuccessInTouch
 * and are re-raised on the static PaySuccess event. A one-hour video cooldown is kept in
 * PlayerPrefs.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Android;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public class CytarenSdk:MonoBehaviour
{
    const int AD_DURATION = 120;

    /// <summary>
    /// Assigned only by InitPay on Android. DeleteOrderId, OnExit, ToastTextTest and GetProductInfo
    /// all check it for null, so on other platforms those calls do nothing or fall back.
    /// </summary>
    private AndroidJavaObject currentActivity;
	private AndroidJavaClass jc = null;

    public const int POS_TOP = 0;
    public const int POS_BTOM = 1;

    public const int TYPE_BIG = 0;
    public const int TYPE_SMALL = 1;
    /// <summary>
    /// OpenMoreGame appends dev_name to this prefix to open the developer's store listing.
    /// </summary>
    private const string pre_url = "https://play.google.com/store/apps/developer?id=";

    public string intouchAppId = string.Empty;
    public string intouchAppKey = string.Empty;
    public string curGamePackage = string.Empty;


    static int curCoin = 0;
    public GameObject moregameObj = null;

    public string UCAppId;
    public string UCAppName;
    // 集成平台的商品id
    public List<string> iapItemIntegrateId = null;
    // 在线购买映射的商品id
    public List<string> intouchIapItemOriginId = null;
    // 真正的购买商品id
    public List<string> iapItemOriginId = null;

    static int pause_index = 0;
    static int resume_index = 0;
    static bool homeAd = false ;
    static bool handAd = false ;
	
    /// <summary>
    /// These AdMob clients are assigned only during OnInit, by CreateInterstitialAd, CreateBannerAd
    /// and CreateVideoAd, and the interstitial and banner only on Android. The load, show and hide
    /// methods use them without a null check, so they must not run before that setup.
    /// </summary>
    private static InterstitialClient interstitialAd;
    private static BannerClient bannerAd;
    private static RewardBasedVideoAdClient videoAd;
	private static BannerView bannerView;

    // admob视频完成回退  
    private static System.Action admobVideoComplete;
    public static event System.Action VideoComplete;

    /// <summary>
    /// Callbacks for the Unity Ads show in progress. Each ShowAd call overwrites all four, so
    /// starting a second show before the first result arrives replaces the first caller's
    /// callbacks.
    /// </summary>
    private static System.Action _handleFinished;
    private static System.Action _handleSkipped;
    private static System.Action _handleFailed;
    private static System.Action _onContinue;
    // for litte video ad
    private string unityVideoId = "YOUR_UNITY_ADS_GAME_ID";

    
    private static string admobVideoId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";
    private static string lastWatchVideoTime = string.Empty;
    /// <summary>
    /// PlayerPrefs key under which SetLastWatchTime saves nextWatchDateTime as DateTime.ToString()
    /// text and InitVideoAd parses it back.
    /// </summary>
    private static string watchVideoTimeTag = "watchVideoTime";
    private static DateTime lastWatchDateTime ;
    private static DateTime nextWatchDateTime ;

    private string _log;
    private bool isFirst;

    /*
     logInfo  记录 组建信息，例如：广告加载失败
     */
    public string logInfo
    {
        get
        {
            return _log;
        }
    }

    private string adTag()
    {
        string _strTag = string.Empty;
        if( ( _strTag == null ) ||  ( _strTag.Trim().Length == 0 ) )
        {
            return "default";
        }
        return _strTag;
    }
    /// <summary>
    /// Lazily finds a CytarenSdk in the scene when none is cached, so it returns null if no such
    /// component exists yet.
    /// </summary>
    public static CytarenSdk Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CytarenSdk)) as CytarenSdk;
            }
            return _instance;
        }
    }
    private static string debug_test = string.Empty;
    /// <summary>
    /// The first instance is kept across scene loads; any later copy destroys its whole GameObject.
    /// </summary>
    void Awake()
    {
        gameObject.name = "CytarenSdk";
        if (_instance != null)
        {
            DestroyObject(gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
		}
    }

    /// <summary>
    /// Reads UnityPlayer.currentActivity; on other platforms currentActivity stays null.
    /// </summary>
    void InitPay()
    {
        Debug.Log("Start InitSDK!");
        if (Application.platform == RuntimePlatform.Android)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private AndroidJavaObject mActivity;

    private float curTime = 0;

    /// <summary>
    /// InitPaySucess 适用于touch 平台支付通道，isInit初始化成功
    /// </summary>
    /// 
    public static bool IsInitSuc = false;
    public void InitPaySucess()
    {
        IsInitSuc = true;
    }

    /// <summary>
    /// 支付回调 
    /// </summary>
    /// <param name="_id"></param>
    /// 
    public static event Action<string> PaySuccess;
    public void OnPaySuccess(string _id)
    {
        PaySuccess.Invoke(_id);
    }
    /// <summary>
    /// Expects "itemId;orderId". For example, "gem_100;A1" raises PaySuccess with "gem_100", then
    /// asks the native side to delete order "A1". Input without a ';' splits into one element and
    /// is ignored, and any fields after the second are dropped.
    /// </summary>
    public void  PaySuccessInTouch(string _goods_id)
    {
        string[] tableStrings = _goods_id.Split(';');
        if (tableStrings == null)
        {
            return;
        }
        if (tableStrings.Length < 2)
        {
            return;
        }
        PaySuccess.Invoke(tableStrings[0]);
        DeleteOrderId(tableStrings[1]);
    }
    /// <summary>
    /// Linear search using ordinal string equality; returns the first matching index, or -1.
    /// GetIteamName is the reverse lookup and returns an empty string when the index is out of
    /// range.
    /// </summary>
    public int GetItemIdx(string _itemName)
    {
        for (int i = 0; i < iapItemOriginId.Count; i++)
        {
            if (_itemName.Equals(iapItemOriginId[i]))
            {
                return i;
            }
        }
        return -1;
    }

    public string GetIteamName(int _idx)
    {
        if (_idx < 0 || _idx >= iapItemOriginId.Count)
        {
            return string.Empty;
        }
        return iapItemOriginId[_idx];
    }
    public void DeleteOrderId(string _orderId)
    {
        if (currentActivity != null)
        {
            currentActivity.CallStatic("deleteOrderId", _orderId);
        }
    }
    /// <summary>
    /// Pays for.
    /// 支付 传入内购ids 下标
    /// 传入商品下标序号
    /// </summary>
    /// <param name="_idx">ItemID.</param>
    public void PayFor(int _idx)
    {        
        // An out-of-range index returns silently; otherwise the index is mapped through
        // iapItemOriginId to a product id and passed to the string overload.
        string pId = string.Empty;
        if (_idx < 0 || _idx >= iapItemOriginId.Count)
        {
            return;
        }
        pId = iapItemOriginId[_idx];
        PayFor(pId);
    }

    public void PayFor(string _pId)
    {
    }

    public void ReleaseSdk()
    {
        Debug.Log("OnDestroy!");
    }


    #region 界面外面接口
    private string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private string adBannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	
    // interstitial   more game
    private GameObject curMoreGameObj = null;
	void InitMoreGame(){
		if (moregameObj != null) {
            curMoreGameObj = Instantiate(moregameObj) as GameObject;
		}
	}
    private string dev_name = "Sample+Studio+Works";
    public void OnInit() {
        if (!IsAdInitDone)
        {
            IsAdInitDone = true;
            InitPay();
            InitVideoAd();
            InitAd();
        }
        // Sits outside the IsAdInitDone guard, so every OnInit call instantiates another copy of
        // moregameObj.
        InitMoreGame();
    }

    public void RateApp(){
        MoreGames.RateCurApp();
    }

    public void OpenMoreGame()
    {
        Application.OpenURL(pre_url + dev_name);
    }

    public void CloseMoreGame() {
        MoreGames.Instance.CloseMoreGames();
    }


    public void OnQuitGame() {
        QuitGameNormal.Instance.ShowUI();
    }

    // interstitial   quit
    public void CloseQuitGame() {
        UISdkInterstitial.Instance.QuitGame_BtnNo();
    }

    /// <summary>
    /// Calls the static OnQuit of the activity's Java class, if an activity was obtained.
    /// </summary>
    public void OnExit()
    {
        if (currentActivity != null)
        {
            currentActivity.CallStatic("OnQuit");
        }
    }

    void VideoSuc()
    {
        Debug.Log("Video Suc!!!");
    }

    public void ToastTextTest(string _text)
    {
        if (currentActivity != null)
        {
            currentActivity.CallStatic("ToastText", _text);
        }
    }
	// 弹出关闭banner广告
	public void CloseBanner()
	{
		HideBannerAd();
	}
	// 弹出插屏广告
    public void ShowInterstitial() {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }


        ShowAdmobInterstitialAd();
        // Recorded even when the interstitial was not loaded and only a load was requested.
        curTime = Time.time;
    }

    /// <summary>
    /// True if either the Unity Ads "rewardedVideo" placement is ready or the AdMob video has
    /// loaded.
    /// </summary>
    static bool IsVideoReady()
    {
        if (IsReady("rewardedVideo"))
        {
            return true;
        }
        if (videoAd != null && videoAd.IsLoaded())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes no callback to PlayVideo, so a finished video here grants nothing through
    /// admobVideoComplete or the Unity handlers.
    /// </summary>
    public void ShowInterstitialAndVideoAd()
    {
        {
            if (IsVideoReady())
            {
                PlayVideo();
            }
            else
            {
                ShowInterstitial();
            }
        }
    }


    #endregion

    #region  插屏 以及视频广告
	public void InitVideoAd(){
        // 初始化视频组件
        Advertisement.Initialize(unityVideoId, false);

        DateTime dt = DateTime.Now;

        // 获得最后一次看视频广告时间
        nextWatchDateTime = DateTime.Parse(PlayerPrefs.GetString(watchVideoTimeTag, dt.ToString()));
        // 载入广告
        CreateVideoAd();
	}
	
    void InitAd()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // 创建插屏广告
        CreateInterstitialAd();
        CreateBannerAd();
    }
    //
    //VIDEO (confirm)
    //
    /// <summary>
    /// 测试视频播放成功回调
    /// </summary>
    public void TestVideoSuc()
    {
        Debug.Log("watch video suc!!");
    }

    /// <summary>
    ///  adMob互动广告 回调
    /// </summary>
    /// <param name="_reward"></param>
    static void OnRewardedVideoComplete(object sender, Reward _reward)
    {
        if (admobVideoComplete != null)
        {
            admobVideoComplete();
        }
    }

    #region Admob Video
    /// <summary>
    /// The -= before += keeps the handler from being attached twice to this client. The method ends
    /// by requesting the first video load.
    /// </summary>
    private static void CreateVideoAd()
    {
        videoAd = (RewardBasedVideoAdClient)GoogleMobileAds.GoogleMobileAdsClientFactory.BuildRewardBasedVideoAdClient();
        videoAd.CreateRewardBasedVideoAd();
		videoAd.OnAdRewarded -= OnRewardedVideoComplete;
		videoAd.OnAdRewarded += OnRewardedVideoComplete;
        LoadAdmobVideoAd();
    }

    private static void LoadAdmobVideoAd()
    {
        AdRequest.Builder adBuilder = new AdRequest.Builder();

        AdRequest request = adBuilder.Build();
        videoAd.LoadAd(request, admobVideoId);

    }

    /// <summary>
    /// When nothing is loaded, a load is requested instead and nothing is shown on this call.
    /// </summary>
    private static void PlayAdmobVideoAd()
    {
        if (videoAd.IsLoaded())
        {
            videoAd.ShowRewardBasedVideoAd();
        }
        else
        {
            LoadAdmobVideoAd();
        }
    }
    #endregion

    /// <summary>
    /// 	创建banner广告
    /// </summary>
    void CreateBannerAd()
    {
		bannerView = new BannerView(adBannerId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
    }

    /// <summary>
    /// 	加载banner广告
    /// </summary>
    public void LoadBannerAd()
    {
        AdRequest.Builder adBuilder = new AdRequest.Builder();

        AdRequest request = adBuilder.Build();
        bannerView.LoadAd(request);
    }

    public void HideBannerAd()
    {
        // 隐藏banner广告
		bannerView.Hide ();
	}

    public void ShowBannerAd()
    {
		bannerView.Show();
    }

    /// <summary>
    /// 	创建插屏广告
    /// </summary>
    void CreateInterstitialAd()
    {
        interstitialAd = (InterstitialClient)GoogleMobileAds.GoogleMobileAdsClientFactory.BuildInterstitialClient();
		interstitialAd.CreateInterstitialAd (adUnitId);
		interstitialAd.OnAdClosed -= OnAdClosed;
		interstitialAd.OnAdClosed += OnAdClosed;
    }

    /// <summary>
    /// 载入插屏广告
    /// </summary>
    void LoadInterstitialAd()
    {
        AdRequest.Builder adBuilder = new AdRequest.Builder();
        AdRequest request = adBuilder.Build();
        interstitialAd.LoadAd(request);
    }

    private void OnAdClosed(object sender, EventArgs e)
    {
        LoadInterstitialAd();
    }

    private void ShowAdmobInterstitialAd()
    {
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.ShowInterstitial();
        }
        else
        {
            LoadInterstitialAd();
        }
    }
    #endregion


    #region 视频代码入口
    /// <summary>
	/// Plaies the video.
    /// 播放视频
	/// </summary>
    public static void PlayVideo( System.Action _videoComplete = null)
    {
        // 播放视频广告
        ShowVideoAd(_videoComplete);
    }

    #region Unity Video
    public static bool isShowing { get { return Advertisement.isShowing; } }

    public static bool isSupported {  get { return Advertisement.isSupported; } }

    public static bool isInitialized { get { return Advertisement.isInitialized; } }
    
    public static bool IsReady()
    {
        return IsReady(null);
    }

    /// <summary>
    /// An empty id is turned into null, so the default placement is checked.
    /// </summary>
    public static bool IsReady(string zoneID)
    {
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        return Advertisement.IsReady(zoneID);
    }
    #endregion

    /// <summary>
    /// ShowVideoAd which is based  admob equipment,if not unityvideo
    /// </summary>
    public static void ShowVideoAd(System.Action handleFinished)
    {
        // Prefers an AdMob video and falls back to the Unity Ads rewarded video.
        if (admobVideoId == string.Empty)
        {
            showToast("Sorry,video is not ready ,please wait !");
        }
        else if (videoAd.IsLoaded())
        {
            // The callback is stored before the show, as the reward can arrive during it.
            admobVideoComplete = handleFinished;
            PlayAdmobVideoAd();
        }
        else {
            // The AdMob load is requested for a later call before Unity Ads is tried for this one.
            // The Unity path delivers handleFinished through ShowAd's callbacks, not
            // admobVideoComplete.
            LoadAdmobVideoAd();
            if (IsReady("rewardedVideo"))
                ShowAd("rewardedVideo", handleFinished);
            else
                showToast("Sorry,video is not ready ,please wait !");
        }
    }
    /// <summary>
    /// 设置看完视频的时间，下个小视频可播的时间
    /// </summary>
    public static void SetLastWatchTime()
    {
        // 设置下个小视频可以播出的时间  
        nextWatchDateTime = DateTime.Now.AddSeconds(coolingDownTime);

        // Example: calling this at 14:00:00 stores 15:00:00, because coolingDownTime is 3600
        // seconds. The stored text is what InitVideoAd parses after a restart.
        PlayerPrefs.SetString(watchVideoTimeTag, nextWatchDateTime.ToString());
    }


    /// <summary>
    /// 判断小视频是否可以播出
    /// </summary>
    public static bool IsCoolingDownOver()
    {
        // True only once the current time is strictly later than nextWatchDateTime.
        return DateTime.Compare(DateTime.Now, nextWatchDateTime) > 0;
    }

    /// <summary>
    /// 获得小视频间隔的时间
    /// </summary>
    /// <returns>The cooling down time.</returns>
    public static string GetCoolingDownTime()
    {
        // Only the minutes and seconds parts of the remaining span are formatted; for example, 25
        // min 7 s left gives "25:07".
        TimeSpan ts = nextWatchDateTime - DateTime.Now;

        return string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
    }

    /// <summary>
    /// 3600 seconds, one hour.
    /// </summary>
    private static float coolingDownTime = 60 * 60;


	/// <summary>
	/// Each shorter overload forwards to the five-argument ShowAd, passing null for the arguments
	/// it leaves out.
	/// </summary>
	public static void ShowAd()
    {
        ShowAd(null, null, null, null, null);
    }

    public static void ShowAd(string zoneID)
    {
        ShowAd(zoneID, null, null, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished)
    {
        ShowAd(zoneID, handleFinished, null, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, handleFailed, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed, System.Action onContinue)
    {
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        // Stored before the show so that HandleShowResult can read them when Unity Ads reports the
        // result.
        _handleFinished = handleFinished;
        _handleSkipped = handleSkipped;
        _handleFailed = handleFailed;
        _onContinue = onContinue;  
        if (Advertisement.IsReady(zoneID))
        {
            Debug.Log("Showing ad now...");

            ShowOptions opts = new ShowOptions();

            opts.resultCallback = HandleShowResult;

            Advertisement.Show(zoneID, opts);
        }
        else
        {
            // When the placement is not ready, none of the stored callbacks run, although they
            // stay stored.
            Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone {0} is not ready.", object.ReferenceEquals(zoneID, null) ? "default" : zoneID));
        }
    }

    /// <summary>
    /// Runs at most one of the finished, skipped or failed callbacks, then runs _onContinue for
    /// every result.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (!object.ReferenceEquals(_handleFinished, null))
                {
                    _handleFinished();
                }
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("The ad was skipped before reaching the end.");
                if (!object.ReferenceEquals(_handleSkipped, null))
                {
                    _handleSkipped();
                }
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                if (!object.ReferenceEquals(_handleFailed, null))
                {
                    _handleFailed();
                }
                break;
        }
        if (!object.ReferenceEquals(_onContinue, null))
        {
            _onContinue();
        }
    }
    #endregion

    /*********************1)***************************/

    public string uMengKey;
    static CytarenSdk _instance = null;
    public static bool IsAdInitDone = false;

    /// <summary>
    /// Adds 100 to the static curCoin and toasts the total; a second call shows 200.
    /// </summary>
    public void TestPaySuc(string _id)
    {
        curCoin = curCoin + 100;
        showToast("get total coin===" + curCoin);
    }


    /// <summary>
    /// Android only. Toasts must be created on the UI thread, so the work is posted with
    /// runOnUiThread. The duration argument 1 is Toast.LENGTH_LONG.
    /// </summary>
    public static void showToast(string msg)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
        AndroidJavaObject mContext = jc.GetStatic<AndroidJavaObject>("currentActivity");  
        // The class reference is needed only for the activity lookup. mContext is kept alive until
        // the runnable has used it and is disposed inside it.
        jc.Dispose();
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(delegate()  
        {  
            using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))  
            {  
                AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", mContext,msg, 1); 
                toast.Call("show"); 
                toast.Dispose();
            }  
            mContext.Dispose();
        }));
    }

    /// <summary>
    /// 查看传进来的id判断是否是支付项目
    /// </summary>
    /// <returns><c>true</c>, if product identifier was ised, <c>false</c> otherwise.</returns>
    /// <param name="_id">Identifier.</param>
    bool IsproIdLegal(string _id)
    {
        if (iapItemIntegrateId.Contains(_id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据下标返回内购商品Id
    /// </summary>
    /// <returns>The product id.</returns>
    /// <param name="_idx">Index.</param>
    public string GetProductId(int _idx)
    {
        // An out-of-range index returns the literal "id is null", not an empty string.
        string _idStr = "id is null";
        if (_idx >= 0 && _idx < iapItemIntegrateId.Count)
        {
            _idStr = iapItemIntegrateId[_idx];
        }
        return _idStr;
    }

    /// <summary>
    /// Asks the native getSkuInfo for the product's price text. It falls back to the caller's
    /// _price when there is no activity or the reply is null, empty or shorter than two characters;
    /// for example, a reply of "$" falls back.
    /// </summary>
    public string GetProductInfo(string _product_id, string _price)
    {
        string _price_str = _price;
        if (currentActivity != null)
        {
            _price_str = currentActivity.CallStatic<string>("getSkuInfo", _product_id);
            if (_price_str == null || _price_str.Equals(string.Empty) || _price_str == string.Empty || _price_str.Length < 2)
            {
                _price_str = _price;
            }
        }
        return _price_str;
    }

    public string GetProductIdentifier(string id)
    {
        return id;
    }

    void OnGUI()
    {
    }

    // Use this for initialization
    void Start()
    {
        // OnInit runs here, so the ad clients exist only after this Start.
        OnInit();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
