// The host's part of a scene load: the Resources templates, the layers and the two scenes, each
// object named after the field that holds it and wired before it is activated. Missing art is
// blank: textures, clips and materials with a name and nothing else.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Roots created by Root since the last Activate. Activate switches them on and empties the
    /// list, so each build activates only its own roots.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Register()
    {
        // Layer 8 is registered under "PlayerMoto" so LayerMask.NameToLayer in PlayerMoto finds
        // it.
        Host.Layers["PlayerMoto"] = 8;
        // Each template becomes an inactive Resources object with a btBack button child and its
        // screen component. The optional callback then wires extra fields: here the public bar
        // gets its gold and money labels.
        Template<DalneroClass_PublicMenu>("UI/UIPublic", screen =>
        {
            screen.goldValue = Child(screen.gameObject, "goldValue").AddComponent<UILabel>();
            screen.moneyValue = Child(screen.gameObject, "moneyValue").AddComponent<UILabel>();
        });
        Template<DalneroClass_AchievementMenu>("UI/UIAchievement");
        Template<DalneroClass_CreatePlayersMenu>("UI/UICreatePlayer");
        Template<DalneroClass_DailyBonus_Menu>("UI/UIDailyBonus");
        Template<DalneroClass_ExitGameMenu>("UI/UIExit");
        Template<DalneroClass_GoldMenu>("UI/UIGold");
        Template<DalneroClass_HomePageMenu>("UI/UIHomePage");
        Template<DalneroClass_MoneyMenu>("UI/UIMoney");
        Template<DalneroClass_PopWindowMenu>("UI/UIPopWindow");
        Template<DalneroClass_SaleMenu>("UI/UISale");
        Template<DalneroClass_SelectMotoMenu>("UI/UISelecteMoto");
        Template<DalneroClass_QuickStartMenu>("UI/UIQuickStart");
        Template<DalneroClass_SettingMenu>("UI/UISetting");
        Template<DalneroClass_Complete_Menu>("UI/UIComplete");
        Template<DalneroClass_PauseMenu>("UI/UIPause");
        // This is the material DalneroClass_ChangePlayerMalInMenu.init loads from Resources for
        // the menu rider.
        Host.RegisterResource("materials/playerTex", new Material { name = "playerTex" });
        // Each builder runs when a scene of that name is loaded.
        Host.Scenes["menu"] = BuildMenu;
        Host.Scenes["race"] = BuildRace;
    }

    static void BuildMenu()
    {
        // In the menu scene the SDK object also gets the more-games page, which is kept as an
        // asset rather than a scene root.
        Sdk().moregameObj = MoreGamesPage();

        MoreGames moreGames = Root("MoreGames").AddComponent<MoreGames>();
        // Four game entries and three banners. Each array's length matches its partners', and
        // Names numbers from 1, so the titles are "Game 1" to "Game 4".
        moreGames.titles = Names("Game ", 4);
        moreGames.descriptions = Names("About game ", 4);
        moreGames.urls = Names("market://details?id=com.example.game", 4);
        moreGames.icons = Blank<Texture>("icon", 4);
        moreGames.bannerTitles = Names("Banner ", 3);
        moreGames.bannerIcons = Blank<Texture>("bannerIcon", 3);
        moreGames.specialUrls = Names("market://details?id=com.example.banner", 3);
        moreGames.big_sprite = Blank<Texture>("big", 3);

        // The quit page is built with activate false. It stays out of roots and inactive in the
        // scene, and is reached only through QuitGameNormal.quitPage.
        GameObject quitPage = Root("quitPage", false);
        UISdkInterstitial page = quitPage.AddComponent<UISdkInterstitial>();
        page.content = Child(quitPage, "content").transform;
        page.dot1 = Child(quitPage, "dot1").AddComponent<Image>();
        page.dot2 = Child(quitPage, "dot2").AddComponent<Image>();
        page.dot3 = Child(quitPage, "dot3").AddComponent<Image>();
        // Three popup images, named pop_image0 to pop_image2.
        page.pop_image = Enumerable.Range(0, 3).Select(i => Child(quitPage, "pop_image" + i).AddComponent<RawImage>()).ToArray();
        page.pop_icon = Child(quitPage, "pop_icon").AddComponent<RawImage>();
        page.pop_name = Child(quitPage, "pop_name").AddComponent<Text>();
        page.pop_pinglun = Child(quitPage, "pop_pinglun").AddComponent<Text>();
        Root("QuitGameNormal").AddComponent<QuitGameNormal>().quitPage = quitPage;

        Root("DayTimerManager").AddComponent<DalneroClass_DayTimerManager>();
        // The loading screen's Start schedules loadingOver after these 2 seconds of game time.
        Root("FakeLoading").AddComponent<DalneroClass_FakeLoadingMenu>().loadingTime = 2f;
        GameObject begin = Root("BeginMenu");
        begin.AddComponent<DalneroClass_BeginMenu>().ClickToBegin = Child(begin, "TapToStart");
        Root("MainMenuManager").AddComponent<DalneroClass_MainMenuManagerMenu>();

        // The career screen stays inactive after Activate. Its btBack child is added before the
        // screen component, in the same order Template uses.
        GameObject career = Root("UICareerModeObj", false);
        Child(career, "btBack").AddComponent<UIButton>();
        career.AddComponent<DalneroClass_CareerMode_Menu>();
        Root("ControlInMainMenu").AddComponent<DalneroClass_ControlInMainMenu>().CareerModeMenuObj = career;

        Root("TurtorialController").AddComponent<DalneroClass_TurtorialController>();
        Root("Background").AddComponent<DalneroClass_BgAdjustorMenu>();
        // Both scenes get a VersionManager with the same five blank rider textures.
        Versions();

        DalneroClass_PlayerControlInMenu_ rider = Root("MenuPlayer").AddComponent<DalneroClass_PlayerControlInMenu_>();
        GameObject body = Child(rider.gameObject, "playerBody");
        // The body starts with a blank material that DalneroClass_ChangePlayerMalInMenu.init may
        // replace with playerTex.
        body.AddComponent<Renderer>().material = new Material { name = "blank" };
        rider.dalneroVib_playerBodyObj = body;
        rider.dalneroVib_materialCtrlCS = body.AddComponent<DalneroClass_ChangePlayerMalInMenu>();
        // Switches on every root built above in creation order. Unity runs each one's Awake as it
        // is activated.
        Activate();
    }

    static void BuildRace()
    {
        // The manager's motos field is filled near the end of this method, but before Activate, so
        // the manager and the motos wake together.
        DalneroClass_GameManager gameManager = Root("GameManager").AddComponent<DalneroClass_GameManager>();
        Root("ControlInPlaygameMenu").AddComponent<DalneroClass_ControlInPlaygameMenu>();
        PlayMenu();
        GameObject audio = Root("AudioManager");
        audio.AddComponent<AudioSource>();
        // One blank clip per AudioType member, in the order Enum.GetNames returns them.
        // DalneroClass_AudioManager.play indexes this array by (int)type.
        audio.AddComponent<DalneroClass_AudioManager>().clips = Enum.GetNames(typeof(AudioType)).Select(n => new AudioClip { name = n }).ToArray();
        Root("GravityManager").AddComponent<DalneroClass_GravityManager>();
        Root("TurtorialController").AddComponent<DalneroClass_TurtorialController>();
        Versions();
        // The race scene's SDK object has no more-games page.
        Sdk();

        // The player's moto goes in first, at index 0, which is the default value of the manager's
        // playerLoadID.
        List<DalneroClass_RikeController_> motos = new List<DalneroClass_RikeController_> { PlayerMoto() };
        // Five more motos, moto1 to moto5, get distances 10 to 50. With equal laps, getMotoRank
        // puts moto5 ahead of moto4 and so on.
        for (int i = 1; i <= 5; i++)
        {
            DalneroClass_RikeController_ moto = Root("moto" + i).AddComponent<DalneroClass_RikeController_>();
            moto.distance = 10 * i;
            motos.Add(moto);
        }
        gameManager.motos = motos.ToArray();
        Activate();
    }

    static void PlayMenu()
    {
        // The HUD root is active after Activate, and each element is a child that Show checks
        // through activeInHierarchy.
        GameObject ui = Root("UIPlay");
        DalneroClass_PlayMenu menu = ui.AddComponent<DalneroClass_PlayMenu>();
        menu.dalneroVib_SetgravityBut = Child(ui, "gravity");
        menu.dalneroVib_joyStickObj = Child(ui, "joyStick");
        menu.dalneroVib_dirJoy = menu.dalneroVib_joyStickObj.AddComponent<DalneroClass_JoyStickMenu>();
        menu.dalneroVib_dirJoy.thumb = Child(menu.dalneroVib_joyStickObj, "thumb").transform;
        menu.dalneroVib_PauseBtn = Child(ui, "btPause").AddComponent<UIButton>();
        menu.dalneroVib_ControlBtn = Child(ui, "btControl").AddComponent<UIButton>();
        menu.dalneroVib_AddSpeedBtn = Child(ui, "btAddSpeed").AddComponent<UIButton>();
        menu.dalneroVib_ReduceSpeedBtn = Child(ui, "btReduceSpeed").AddComponent<UIButton>();
        menu.dalneroVib_SwitchVisionBtn = Child(ui, "btSwitchVision").AddComponent<UIButton>();
        menu.dalneroVib_wrongDirPic = Child(ui, "wrongDirection").AddComponent<UISprite>();
        menu.dalneroVib_blackScreenPic = Child(ui, "blackScreen").AddComponent<UISprite>();
        // The black screen starts fully transparent, so Show does not list it until something
        // raises its alpha.
        menu.dalneroVib_blackScreenPic.alpha = 0;
        menu.dalneroVib_lapsNum = Child(ui, "lapsValue").AddComponent<UILabel>();
        menu.dalneroVib_speedCount = Child(ui, "speedValue").AddComponent<UILabel>();
        menu.dalneroVib_timeCount = Child(ui, "timeValue").AddComponent<UILabel>();
        menu.dalneroVib_RankText = Child(ui, "rank").AddComponent<UILabel>();
        menu.dalneroVib_outFlag = Child(ui, "outFlag").AddComponent<UILabel>();
        menu.dalneroVib_FinalLapFlagPic = Child(ui, "finalLapFlag");
        menu.dalneroVib_StartTimeCount = Child(ui, "countStartTime");
        // The three countdown lights are children of countStartTime, so they are hidden and shown
        // with it.
        menu.dalneroVib_redLightPic = Child(menu.dalneroVib_StartTimeCount, "redLight");
        menu.dalneroVib_yellowLightPic = Child(menu.dalneroVib_StartTimeCount, "yellowLight");
        menu.dalneroVib_greenLightPic = Child(menu.dalneroVib_StartTimeCount, "greenLight");
        menu.dalneroVib_AddSpeedTime = 0.5f;
        menu.TimeTrailTimeHint = Child(ui, "timeHintInTimaTrail").AddComponent<UILabel>();
        menu.KnockOutTimeHint = Child(ui, "timeHintInKnockOut");
        // The knock-out value label sits under KnockOutTimeHint and is shown only while that
        // parent is active.
        menu.timeHintValueInKnockOut = Child(menu.KnockOutTimeHint, "timeHintValueInKnockOut").AddComponent<UILabel>();
        menu.addTimeHint = Child(ui, "addTimeHint").AddComponent<UILabel>();
    }

    /// <summary>
    /// Builds the player's moto: a rider child half a unit up, a bones root with a Rigidbody, and a
    /// skinned mesh on the PlayerMoto layer with two bones.
    /// </summary>
    static DalneroClass_RikeController_ PlayerMoto()
    {
        DalneroClass_RikeController_ moto = Root("playerMoto").AddComponent<DalneroClass_RikeController_>();
        moto.isPlayer = true;
        GameObject rider = Child(moto.gameObject, "player");
        rider.transform.localPosition = new Vector3(0, 0.5f, 0);
        GameObject bonesRoot = Child(rider, "bonesRoot");
        bonesRoot.AddComponent<Rigidbody>();
        GameObject mesh = Child(rider, "playerMesh");
        mesh.layer = LayerMask.NameToLayer("PlayerMoto");
        SkinnedMeshRenderer skin = mesh.AddComponent<SkinnedMeshRenderer>();
        skin.material = new Material { name = "blank" };
        skin.bones = new[] { "spine", "head" }.Select(n => Child(bonesRoot, n).transform).ToArray();
        // The head bone sits one unit above the spine bone, which stays at the bones root's
        // origin.
        skin.bones[1].localPosition = new Vector3(0, 1, 0);
        moto.player = rider.AddComponent<DalneroClass_PlayerControl_>();
        moto.player.dalneroVib_bonesRoot = bonesRoot.transform;
        moto.player.dalneroVib_MeshPlayer = mesh.transform;
        return moto;
    }

    /// <summary>
    /// Each id list has three entries numbered from 1, e.g. "pay.coins1" to "pay.coins3".
    /// </summary>
    static CytarenSdk Sdk()
    {
        CytarenSdk sdk = Root("CytarenSdk").AddComponent<CytarenSdk>();
        sdk.iapItemIntegrateId = new List<string>(Names("pay.coins", 3));
        sdk.intouchIapItemOriginId = new List<string>(Names("touch.coins", 3));
        sdk.iapItemOriginId = new List<string>(Names("coins", 3));
        return sdk;
    }

    static GameObject MoreGamesPage()
    {
        GameObject page = new GameObject("moregameObj");
        page.SetActive(false);
        // Six icon slots, Icon0 to Icon5, each with Icon, Title and Des children.
        page.AddComponent<UISdkMoreGame>().allIconObj = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject slot = Child(page, "Icon" + i);
            Child(slot, "Icon").AddComponent<RawImage>();
            Child(slot, "Title").AddComponent<Text>();
            Child(slot, "Des").AddComponent<Text>();
            return slot;
        }).ToArray();
        return Host.MakeAsset(page);
    }

    static void Versions()
    {
        // Names the blank textures "player_01" to "player_05", since the prefix already ends in 0.
        Root("VersionManager").AddComponent<DalneroClass_VersionManager>().AllTexRole_ = Blank<Texture>("player_0", 5);
    }

    static void Template<T>(string path, Action<T> wire = null) where T : MonoBehaviour, new()
    {
        // Substring(3) drops the "UI/" prefix, so "UI/UIGold" names the object "UIGold".
        GameObject go = new GameObject(path.Substring(3));
        go.SetActive(false);
        Child(go, "btBack").AddComponent<UIButton>();
        T screen = go.AddComponent<T>();
        if (wire != null) wire(screen);
        Host.RegisterResource(path, go);
    }

    // A scene root, inactive until Activate unless it stays inactive in the scene.
    static GameObject Root(string name, bool activate = true)
    {
        GameObject go = new GameObject(name);
        // Objects start inactive so that components added to them do not run Awake until Activate,
        // after their fields are set.
        go.SetActive(false);
        if (activate) roots.Add(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // A child is active itself but stays inactive in the hierarchy while its root is inactive.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static void Activate()
    {
        foreach (GameObject go in roots) go.SetActive(true);
        roots.Clear();
    }

    /// <summary>
    /// Counts from 1: Names("Banner ", 3) gives "Banner 1", "Banner 2", "Banner 3".
    /// </summary>
    static string[] Names(string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => prefix + i).ToArray();
    }

    /// <summary>
    /// Blank objects of type T that carry only the numbered names from Names.
    /// </summary>
    static T[] Blank<T>(string prefix, int count) where T : UnityEngine.Object, new()
    {
        return Names(prefix, count).Select(n => new T { name = n }).ToArray();
    }
}
