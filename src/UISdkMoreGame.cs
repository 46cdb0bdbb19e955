/*
 * At Start, fills a "more games" list: each slot in allIconObj below MoreGames.count gets its
 * child Icon, Title and Des set from MoreGames.Instance, and the remaining slots are hidden. Click
 * handlers turn the clicked object's name into an index and pass it to MoreGames.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISdkMoreGame : MonoBehaviour
{
    public GameObject thisGame;
    public GameObject secondGame;
    public GameObject[] banners;
    public GameObject[] dots;
    public GameObject[] allIconObj;

    float timer = 0;
    private int _index;//为了兼容原来的游戏

    #region

    //更多游戏列表初始化
    void InitUI()
    {
        InitPage();
    }

    void InitPage()
    {
        int _length = MoreGames.count;
        for (int i = 0; i < allIconObj.Length; ++i)
        {
            if (i < _length)
            {
                GameObject temp = allIconObj[i];
                temp.transform.Find("Icon").GetComponent<RawImage>().texture = MoreGames.Instance.GetNormalIconTexture(i);
                temp.transform.Find("Title").GetComponent<Text>().text = MoreGames.Instance.GetMoreGameTitle(i);
                temp.transform.Find("Des").GetComponent<Text>().text = MoreGames.Instance.GetMoreGameDes(i);
            }
            else
            {
                allIconObj[i].SetActive(false);
            }
        }

    }

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("UpdateBanner", 2f, 2f);
        InvokeRepeating("CheckDot", 0f, 0.5f);

        InitUI();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickIconURL(GameObject _obj)
    {
        // The index is parsed from the name after its first four characters; for example, an
        // object named Icon3 opens entry 3. Anything other than digits there makes int.Parse
        // throw.
        int _index = int.Parse(_obj.name.Substring(4));
        MoreGames.Instance.ClickUrl(_index);
    }

    void UpdateBanner()
    {
    }

    void CheckDot()
    {
    }

    void ClickBannerURL(GameObject obj)
    {
        // Same scheme with a six-character prefix; for example, Banner2 gives index 2.
        int _index = int.Parse(obj.name.Substring(6));
        MoreGames.Instance.ClickSpecialUrl(_index);
    }

    #endregion

    public void OnBtnCloseClick()
    {
        MoreGames.Instance.CloseMoreGames();
    }

}
