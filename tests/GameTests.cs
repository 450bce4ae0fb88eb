/*
 * xUnit tests that run the game scripts through MainScene and this engine. The constructor empties
 * PlayerPrefs, clears AdmobInterface.instance, forces a LAN connection and a 720x1280 screen, and
 * captures console output, so Count can read logged calls. Most tests Load the scene, advance
 * frames, then check object state, PlayerPrefs or log text. Static singletons carry state between
 * tests, so tests run one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 脚本有静态单例, 测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 每个测试从空的 PlayerPrefs 和新场景开始, 读场景状态、PlayerPrefs 和替身写的日志
/// </summary>
public class GameTests
{
    /// <summary>
    /// One stage with two sections, one carrying answer_x and the other answer, shared by the data
    /// tests.
    /// </summary>
    const string Stage = "{\"stage\":[{\"stageId\":1,\"stageName\":\"s1\",\"section\":[{\"sectionId\":1,\"answer_x\":5},{\"sectionId\":2,\"answer\":\"cat\"}]}]}";
    const string Config = "{\"stageNum\":2,\"stage\":[{\"stageId\":1,\"EnStagePath\":\"en1\",\"sectionNum\":2}]}";
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // DeleteAll also deletes the file, so prefs saved by earlier tests or runs cannot leak in.
        PlayerPrefs.DeleteAll();
        // Lets this test's AdManager become the instance. The ads test shows that a second
        // AdmobInterface is removed while one already exists.
        AdmobInterface.instance = null;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.SetResolution(720, 1280, true);
        Console.SetOut(log);
    }

    static GameObject Find(string path) => MainScene.Find(path);

    static void Tap(string path)
    {
        // Invokes onClick even on an inactive button, then runs one frame so Update and coroutines
        // react.
        Find(path).GetComponent<Button>().onClick.Invoke();
        Engine.RunFrame();
    }

    /// <summary>
    /// Splitting on the text gives one more piece than there are matches. For example, "x A x A"
    /// split on "A" gives 3 pieces, so the count is 2.
    /// </summary>
    int Count(string text) => log.ToString().Split(text).Length - 1;

    [Theory]
    [InlineData(720, 1280, 0f)]
    [InlineData(1280, 720, 90f)]
    public void StartScalesTheCanvasTurnsLandscapeOpensStartImageAndPlaysMusicAfter3s(int width, int height, float rotation)
    {
        Screen.SetResolution(width, height, true);
        MainScene.Load();
        // 2.9 s is 145 frames, just before the 3 s at which music is expected; the later
        // RunFor(0.2) passes 3 s.
        Engine.RunFor(2.9);

        // Both orientations expect 1.125, which is 720 / 640: the shorter side over the default
        // portrait width.
        Assert.Equal(1.125f, Find("Canvas").GetComponent<CanvasScaler>().scaleFactor);
        Assert.Equal(rotation, Find("Canvas/StartImage").transform.eulerAngles.z);
        Assert.True(UIGameManager._instance.panelList[PanelName.StartImage].IsShow);
        Assert.False(Find("UICamera").GetComponent<AudioSource>().isPlaying);
        Engine.RunFor(0.2);
        Assert.True(Find("UICamera").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PanelHidesAndShowsThroughItsCanvasGroup()
    {
        MainScene.Load();
        Engine.RunFrame();
        BasePanel panel = UIGameManager._instance.panelList[PanelName.StartImage];
        CanvasGroup group = panel.GetComponent<CanvasGroup>();

        panel.Hide();
        Assert.False(panel.IsShow);
        // Hiding is checked through the CanvasGroup: alpha 0 and no raycast blocking. Showing
        // restores 1 and true.
        Assert.Equal((0f, false), (group.alpha, group.blocksRaycasts));
        panel.Show();
        Assert.True(panel.IsShow);
        Assert.Equal((1f, true), (group.alpha, group.blocksRaycasts));
    }

    [Fact]
    public void ReviewOpensTheStorePageOnceAndNoThanksCloses()
    {
        MainScene.Load();
        Engine.RunFrame();
        Find("Canvas/ReviewPanel").SetActive(true);
        Tap("Canvas/ReviewPanel/bg/ReviewBtn");

        // Count reads the whole log, so exactly one store URL has been opened so far.
        Assert.Equal(1, Count("OpenURL market://details?id=" + Application.identifier));
        Assert.Equal(1, PlayerPrefs.GetInt(PersonData.isShow));
        Assert.False(Find("Canvas/ReviewPanel").activeSelf);

        // 再次启动游戏, 读到已评论
        MainScene.Load();
        Engine.RunFrame();
        Find("Canvas/ReviewPanel").SetActive(true);
        Tap("Canvas/ReviewPanel/bg/ReviewBtn");
        Assert.Equal(1, Count("OpenURL"));
        Find("Canvas/ReviewPanel").SetActive(true);
        Tap("Canvas/ReviewPanel/bg/NoThanksBtn");
        Assert.False(Find("Canvas/ReviewPanel").activeSelf);
    }

    [Fact]
    public void AdNoticeStartsHiddenAndClosesWithItsButton()
    {
        MainScene.Load();
        Engine.RunFrame();
        Assert.False(Find("Canvas/Ad2Panel").activeSelf);

        Find("Canvas/Ad2Panel").SetActive(true);
        Tap("Canvas/Ad2Panel/bg/CloseBtn");
        Assert.False(Find("Canvas/Ad2Panel").activeSelf);
    }

    [Theory]
    [InlineData(NetworkReachability.NotReachable, 0, "EndPos")]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 0, "StartPos")]
    [InlineData(NetworkReachability.NotReachable, 1, "StartPos")]
    public void NetworkNoticeShowsOnlyWhenOfflineAndNotBought(NetworkReachability reachability, int isBuy, string parent)
    {
        Application.internetReachability = reachability;
        PlayerPrefs.SetInt(PersonData.isBuy, isBuy);
        // No frame is run, so the placement must already be done by Awake.
        MainScene.Load();

        Assert.Equal(parent == "EndPos", Find("Canvas/" + parent + "/NetConnect").activeSelf);
    }

    [Fact]
    public void LabelsShowTheSavedLanguageAndReadLoadsStreamingAssets()
    {
        // The language is saved before Load, so the labels translate as they wake.
        PlayerPrefs.SetString("Language", LocalizationManager.chinese);
        MainScene.Load();
        Engine.RunFrame();
        Find("Canvas/ReviewPanel").SetActive(true);
        // A second frame after showing the panel lets its newly active labels run Start.
        Engine.RunFrame();

        Assert.Equal("去评价", Find("Canvas/ReviewPanel/bg/ReviewBtn/Text").GetComponent<Text>().text);
        Assert.Null(LocalizationManager.GetInstance.GetValue("NoSuchKey"));

        CultureInfo culture = CultureInfo.CurrentUICulture;
        // Japanese is picked from the UI culture while the saved language is empty. The culture is
        // restored right after Init, so other tests are unaffected.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        LocalizationManager japanese = new LocalizationManager { language = LocalizationManager.GetLanguage() };
        PlayerPrefs.SetString("Language", "");
        LocalizationManager.GetInstance.Init();
        CultureInfo.CurrentUICulture = culture;
        Assert.Equal("評価する", LocalizationManager.GetInstance.GetValue("Review"));
        // Read is a coroutine; 0.1 s (5 frames) is enough for the file request and the parsing to
        // finish.
        UIGameManager._instance.StartCoroutine(japanese.Read());
        Engine.RunFor(0.1);
        Assert.Equal("評価する", japanese.GetValue("Review"));
    }

    [Fact]
    public void EventCenterBroadcastsToMatchingListenersAndRejectsMismatches()
    {
        // EventType has no members, so the event codes are cast from plain numbers.
        EventType plain = (EventType)1, withArg = (EventType)2;
        int calls = 0;
        string arg = null;
        CallBack callBack = () => calls++;
        CallBack<string> callBackArg = a => arg = a;

        EventCenter.AddListener(plain, callBack);
        EventCenter.AddListener(withArg, callBackArg);
        EventCenter.BroadCast(plain);
        EventCenter.BroadCast(withArg, "hi");
        Assert.Equal((1, "hi"), (calls, arg));
        // Adding a listener of another delegate type to an existing code throws.
        Assert.Throws<Exception>(() => EventCenter.AddListener<int>(plain, i => { }));

        EventCenter.RemoveListener(plain, callBack);
        EventCenter.RemoveListener(withArg, callBackArg);
        EventCenter.BroadCast(plain);
        Assert.Equal(1, calls);
        // Removing the same listener again after its code emptied throws too.
        Assert.Throws<Exception>(() => EventCenter.RemoveListener(plain, callBack));
    }

    [Fact]
    public void StageDataAndConfigAreReadFromJsonAndEmptyInputChangesNothing()
    {
        GameDataManager data = new GameDataManager();

        Assert.Equal(1, data.UpdateData(Stage));
        Assert.Equal(1, data.UpdateStageNum(Config));
        StageData stage = Assert.Single(Assert.Single(data.jsonDataList).stage);
        Assert.Equal("s1", stage.stageName);
        Assert.Equal(2, stage.section.Count);
        Assert.Equal((5, "cat"), (stage.section[0].answer_x, stage.section[1].answer));
        Assert.Equal((2, "en1"), (data.stageConfig.stageNum, data.stageConfig.stage[0].EnStagePath));

        StageConfigData config = data.stageConfig;
        // Empty or null JSON returns 0 and leaves both the list and the config object untouched.
        Assert.Equal(0, data.UpdateData(""));
        Assert.Equal(0, data.UpdateStageNum(null));
        Assert.Single(data.jsonDataList);
        Assert.Same(config, data.stageConfig);
    }

    [Fact]
    public void TestCopiesGameDataIntoItsScriptableObjects()
    {
        // GameDataManager.Instance is static, so this data stays for later tests.
        GameDataManager.Instance.UpdateData(Stage);
        GameDataManager.Instance.UpdateStageNum(Config);
        MainScene.Load();
        GameObject holder = new GameObject("Test");
        // The holder is inactive while fields are set, so Test's Awake runs only at
        // SetActive(true); the frame then runs Start.
        holder.SetActive(false);
        Test test = holder.AddComponent<Test>();
        test.jsonData = ScriptableObject.CreateInstance<JsonDataGrounp>();
        test.stageConfig = ScriptableObject.CreateInstance<StageDataGrounp>();
        holder.SetActive(true);
        Engine.RunFrame();

        // Same, not Equal: the references are shared, not copied.
        Assert.Same(GameDataManager.Instance.jsonDataList, test.jsonData.jsonDataGrounp);
        Assert.Same(GameDataManager.Instance.stageConfig, Assert.Single(test.stageConfig.stageConfig));
    }

    [Fact]
    public void GameToolSavesAndReadsBackJson()
    {
        // A unique temp name keeps runs from colliding.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        GameTool.Save(path, JsonUtility.FromJson<JsonData>(Stage));

        JsonData read = GameTool.GetData<JsonData>(path);
        File.Delete(path);
        Assert.Equal("s1", read.stage[0].stageName);
        Assert.Equal("cat", read.stage[0].section[1].answer);
    }

    [Fact]
    public void AdsFacadeShowsEveryFourthInterstitialPaysRewardsAndStaysSingle()
    {
        MainScene.Load();
        Engine.RunFor(1.1);
        AdmobInterface ads = AdmobInterface.instance;

        // Count is cumulative, so it stays 0 for calls 1 to 3 and becomes 1 on the fourth.
        for (int i = 1; i <= 4; i++)
        {
            ads.ShowInterstitialIE();
            Assert.Equal(i == 4 ? 1 : 0, Count("Show_Interstitial"));
        }
        bool watched = false;
        // AndroidJavaObject sends TestBackCall back at once on Show_Incentive_video, so the reward
        // callback has already run here.
        ads.ShowRewardVideo(() => watched = true);
        Assert.True(watched);

        // The new object is active, so AddComponent wakes it at once. It is removed as a
        // duplicate, and Find no longer sees it.
        new GameObject("AdManager2").AddComponent<AdmobInterface>();
        Assert.Same(ads, AdmobInterface.instance);
        Assert.Null(GameObject.Find("AdManager2"));
    }

    [Fact]
    public void AdSdkInitsThenSetsUpEachAdAndBackTwiceQuits()
    {
        MainScene.Load();
        Engine.RunFor(0.4);
        // At 0.4 s the SDK init has been logged once and no banner yet; by about 1.6 s the banner,
        // native, video and interstitial inits follow in that order.
        Assert.Equal((1, 0), (Count("currentActivity.Init("), Count("Init_Banner")));
        Engine.RunFor(1.2);
        string text = log.ToString();
        int banner = text.IndexOf("Init_Banner"), native = text.IndexOf("Init_Native");
        int video = text.IndexOf("Init_Incentive_video"), inter = text.IndexOf("Init_Interstitial");
        Assert.True(0 < banner && banner < native && native < video && video < inter, text);

        // A second Escape 1.6 s after the first only shows another toast. A third Escape in the
        // next frame quits, with no new toast.
        Engine.Press(KeyCode.Escape);
        Engine.RunFrame();
        Engine.RunFor(1.6);
        Engine.Press(KeyCode.Escape);
        Engine.RunFrame();
        Assert.Equal(2, Count("makeToast"));
        Assert.False(Engine.quit);
        Engine.Press(KeyCode.Escape);
        Engine.RunFrame();
        Assert.Equal(2, Count("makeToast"));
        Assert.True(Engine.quit);
    }
}
