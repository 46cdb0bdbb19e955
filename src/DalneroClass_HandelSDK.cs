/*
 * A persistent singleton that, on Awake, reads the running Android package name and quits the
 * application unless it matches CurGamePackageName. It also offers a static helper that shows a
 * long Android toast on the UI thread and does nothing on other platforms.
 */
using UnityEngine;
using UnityEngine.Serialization;


public class DalneroClass_HandelSDK : MonoBehaviour {

    public static DalneroClass_HandelSDK _instance;

	private AndroidJavaObject mActivity;

	#region 0626

	[FormerlySerializedAs("curGamePackage")]
	public string CurGamePackageName = string.Empty;

	public static DalneroClass_HandelSDK Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(DalneroClass_HandelSDK)) as DalneroClass_HandelSDK;
			}
			return _instance;
		}
	}
	#endregion


	void Awake()
	{
		if (_instance != null)
		{
			DestroyObject(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
        #region 发光冲葫芦

        // mActivity belongs to each component, so every new copy repeats this check, including a
        // duplicate already scheduled for destruction.
        if (mActivity == null)
        {
            #region 0626

            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                //调用静态变量
                mActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                //调用静态方法
                string pkName = mActivity.Call<string>("getPackageName");

                // The game keeps running only when CurGamePackageName is non-empty and equal to
                // getPackageName. An empty setting also leads to Application.Quit.
                if ( ( string.IsNullOrEmpty(CurGamePackageName) ) || 
                    // 游戏包名不为空，而且 当前包名 与 游戏包名 相等，则正常启动
                    ( ( !string.IsNullOrEmpty(CurGamePackageName) ) && ( !pkName.Equals(CurGamePackageName) ) ) )
                {
                    //启动的包名与游戏包名不同
                    Application.Quit();
                }
            }
			#endregion
        }


        #endregion
    }

	/// <summary>
	/// Disposes the UnityPlayer class at once, and the activity and toast references after the
	/// toast has been posted on the UI thread.
	/// </summary>
	public static void showToast(string msg){  
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		AndroidJavaObject mContext = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jc.Dispose();

		mContext.Call("runOnUiThread", new AndroidJavaRunnable(delegate()  

		{  

			using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast")) {  

				AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", mContext,msg, 1); 

				toast.Call("show"); 

				toast.Dispose();

			}  

			mContext.Dispose();

		}));    
	}
}
