/*
 * Start-screen panel that hides itself once the static IsfirstTimeEnter is false, so it shows only
 * on the first entry in a session. Clicking ClickToBegin hides it and clears the flag. It also
 * initializes the main menu, but only if that menu exists and
 * DalneroClass_Terrace.ISWaitFake_LoadingOver is true.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;

public class DalneroClass_BeginMenu : MonoBehaviour
{
    public static DalneroClass_BeginMenu Instance;

    [FormerlySerializedAs("TapToStart")]
    public GameObject ClickToBegin;

    [FormerlySerializedAs("IsfirstEnter")]
    public static bool IsfirstTimeEnter = true;

    // Use this for initialization
    void Start()
    {
        Instance = this;
        UIEventListener.Get(ClickToBegin).onClick = OnClickObjEvent;

        if (!IsfirstTimeEnter)
        {
            gameObject.SetActive(false);
        }
    }


    // 处理点击事件  
    void OnClickObjEvent(GameObject obj)
    {
        gameObject.SetActive(false);
        IsfirstTimeEnter = false;

        if (DalneroClass_MainMenuManagerMenu.instance != null && DalneroClass_Terrace.ISWaitFake_LoadingOver)
        {
            DalneroClass_MainMenuManagerMenu.instance.init();
        }
    }





    // Update is called once per frame
    void Update()
    {

    }
}
