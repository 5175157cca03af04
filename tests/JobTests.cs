using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, through the scene "LevelSelect" as the host loads it. Each starts from an
// empty scene and cleared PlayerPrefs, on an English machine, with what is printed captured.
public class JobTests : IDisposable
{
    /// <summary>
    /// Everything printed during a test lands here, and tests search it for the store's, the ads'
    /// and the pages' lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public JobTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    static void StartGame(bool guonei = false)
    {
        // Reset destroys kept objects too, as a new start of the game would, but statics live on:
        // the old ADManager._instance is now destroyed, compares equal to null, and lets the new
        // one take its place. PlayerPrefs also survive.
        Engine.Reset();
        LevelSelectScene.Load(guonei);
        Engine.RunFrames();
    }

    // An object of the scene by its name, active or not.
    static GameObject Part(string name) => Engine.roots.Select(r => Part(r.transform, name)).FirstOrDefault(g => g);

    /// <summary>
    /// Depth-first, parent before children; FirstOrDefault(g =&gt; g) skips the null of a branch
    /// without a match through Object's bool conversion.
    /// </summary>
    static GameObject Part(Transform part, string name)
    {
        if (part.gameObject.name == name)
        {
            return part.gameObject;
        }
        return part.Cast<Transform>().Select(c => Part(c, name)).FirstOrDefault(g => g);
    }

    /// <summary>
    /// activeSelf only: an object under a hidden parent still counts as shown; an unknown name
    /// throws.
    /// </summary>
    static bool Shown(string name) => Part(name).activeSelf;

    /// <summary>
    /// Throws where no active object has the name or it has no Button.
    /// </summary>
    static void Click(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();

    /// <summary>
    /// Pieces minus one: "a x b x" split on "x" gives three pieces, so two.
    /// </summary>
    static int Count(string all, string part) => all.Split(part).Length - 1;

    [Fact]
    public void TextsTurnChineseWithTheFontOnAChineseDeviceOnly()
    {
        StartGame();
        Assert.Equal("Sniper", Part("Title").GetComponent<Text>().text);

        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        StartGame();
        var title = Part("Title").GetComponent<Text>();
        Assert.Equal("狙击手", title.text);
        // The Chinese text carries the manager's font as well as its words.
        Assert.Same(LanguageManager._instance.font, title.font);
        Click("RemoveAds");
        Assert.Equal("会员", Part("NoAdTip").GetComponent<Text>().text);

        // A build with Chinese texts (isChinese) on a device whose language (codes 2, 10) has no column: English.
        // changeType, which Awake sets for it, is static: it is set back for the other tests.
        Engine.Reset();
        var manager = new GameObject("LanguageManager").AddComponent<LanguageManager>();
        manager.isChinese = true;
        // The manager stands alone, with no scene, so only its own Awake, OnEnable and Start have
        // run.
        Engine.RunFrames();
        var changeType = typeof(LanguageManager).GetField("changeType", BindingFlags.NonPublic | BindingFlags.Static);
        try
        {
            foreach (var code in new[] { 2, 10 })
            {
                manager.languagType = code;
                Assert.Equal("Sniper", LanguageManager.getLanguageText("狙击手"));
            }
        }
        finally
        {
            changeType.SetValue(null, 2);
        }
    }

    [Fact]
    public void ImagesAndSpriteSwapButtonsGetTheChineseSpritesOfEveryFolder()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        Directory.CreateDirectory("Assets/Resources/chinese/Textures");
        Directory.CreateDirectory("Assets/Resources/chinese/UI 2.0/2.0");
        File.WriteAllBytes("Assets/Resources/chinese/Textures/icon.png", new byte[0]);
        File.WriteAllBytes("Assets/Resources/chinese/UI 2.0/2.0/play_100_50.png", new byte[0]);
        try
        {
            var panel = new GameObject("Panel");
            panel.AddComponent<TranslateObject>();
            var english = new Sprite { name = "icon" };
            var image = new GameObject("Icon").AddComponent<Image>();
            image.transform.parent = panel.transform;
            image.sprite = english;
            var button = new GameObject("Play").AddComponent<Button>();
            button.transform.parent = panel.transform;
            button.transition = Selectable.Transition.SpriteSwap;
            // Only the name and the 100 by 50 size are set; the expected match is the file
            // play_100_50 in the UI 2.0/2.0 folder.
            button.spriteState = new SpriteState { highlightedSprite = new Sprite { name = "play", textureRect = new Rect { width = 100, height = 50 } } };
            LevelSelectScene.Managers(false);
            Engine.RunFrames();

            Assert.Equal("icon", image.sprite.name);
            Assert.NotSame(english, image.sprite);
            Assert.Equal("play_100_50", button.spriteState.highlightedSprite.name);
        }
        finally
        {
            // Removes the whole Assets folder, so no sprite is left for other tests.
            Directory.Delete("Assets", true);
        }
    }

    [Fact]
    public void TheChinesePanelShowsOnAChineseDeviceWithItsLoadingTheFirstTimeOnly()
    {
        // hasshow is static: it starts false at each new start of the game, not of a scene.
        typeof(guoneishow).GetField("hasshow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        StartGame();
        Assert.False(Shown("ChinaPanel"));
        Assert.False(Shown("Loading"));

        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        StartGame();
        Assert.True(Shown("ChinaPanel"));
        // Loading shows on the first Chinese start only: hasshow stays set across StartGame, since
        // Reset leaves statics alone.
        Assert.True(Shown("Loading"));
        StartGame();
        Assert.True(Shown("ChinaPanel"));
        Assert.False(Shown("Loading"));
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyPaySuccessRemovesAds()
    {
        StartGame();
        Click("RemoveAds");
        Click("Buy");
        // A second Buy gives no second store call, as the count below checks.
        Click("Buy");
        Assert.Equal(1, Count(output.ToString(), "store: pay for item 0 at 2.99"));
        Assert.Contains("toast: In the process of payment", output.ToString());
        // The store's unpaid answer is a message, delivered only by these frames.
        Engine.RunFrames();
        Assert.Contains("toast: 购买失败", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));
        Assert.True(Shown("RemoveAds"));

        PayManager._instance.paySuccess("0");
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(Shown("RemoveAds"));
        Assert.False(Shown("NoAdTip"));
        Assert.False(Shown("NoAds"));
    }

    [Fact]
    public void OrderZeroRemovesAdsAndOtherOrdersReachTheCallbackRegisteredBeforeOrAfter()
    {
        StartGame();
        var orders = new List<int>();
        // Order 7 arrives before any callback is registered and still reaches it; two
        // registrations give each order once.
        PayManager._instance.orderSuccess("7");
        PayManager._instance.register_ordercb(orders.Add);
        PayManager._instance.register_ordercb(orders.Add);
        PayManager._instance.orderSuccess("8");
        Assert.Equal(new[] { 7, 8 }, orders);
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));

        PayManager._instance.orderSuccess("0");
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(Shown("RemoveAds"));
        Assert.False(Shown("Gift"));
    }

    [Fact]
    public void AnOrderCutOffByACrashIsCompletedAtTheNextStart()
    {
        StartGame();
        Click("RemoveAds");
        Click("Buy");
        // The restart below keeps PlayerPrefs, and after it pay_noad is 1.
        PayManager._instance.orderCrash();
        StartGame();
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(Shown("RemoveAds"));
        Assert.False(Shown("NoAdTip"));
    }

    [Fact]
    public void TheRemoveAdsButtonFollowsItsPanelOutsideTheDomesticBuildAndItsTipOpensAndCloses()
    {
        StartGame();
        Assert.True(Shown("RemoveAds"));
        // Panel is not the button's parent; BindPayBtnActive on it turns RemoveAds off and on.
        Part("Panel").SetActive(false);
        Assert.False(Shown("RemoveAds"));
        Part("Panel").SetActive(true);
        Assert.True(Shown("RemoveAds"));
        Click("RemoveAds");
        Assert.True(Shown("NoAdTip"));
        Click("Close");
        Assert.False(Shown("NoAdTip"));

        StartGame(guonei: true);
        Assert.False(Shown("RemoveAds"));
    }

    [Fact]
    public void APanelEnabledBeforePayManagerIsThereShowsTheButtonAFrameLater()
    {
        new GameObject("Panel").AddComponent<BindPayBtnActive>();
        LevelSelectScene.Managers(false);
        // Panel and PayManager are both woken in this first frame, yet the button appears only in
        // the second.
        Engine.Frame();
        Assert.False(Shown("RemoveAds"));
        Engine.Frame();
        Assert.True(Shown("RemoveAds"));
    }

    [Fact]
    public void ObjectsThatGoWithTheAdsHideWhenAdsAreRemovedAndAtStartOnceTheyAre()
    {
        StartGame();
        Click("Video");
        Engine.RunFrames();
        // The scene has reloaded: the objects bound before are destroyed, the new ones bound.
        Click("NoAds");
        Engine.RunFrames();
        Assert.True(Shown("NoAds"));
        PayManager._instance.paySuccess("0");
        Assert.False(Shown("NoAds"));
        Assert.False(Shown("Gift"));

        StartGame();
        Assert.False(Shown("NoAds"));
        Assert.False(Shown("Gift"));
        Assert.False(Shown("RemoveAds"));
    }

    [Fact]
    public void MoreGamesAndThePrivacyPolicyOpenInTheDomesticBuildOnly()
    {
        StartGame();
        Assert.False(Shown("More"));
        Assert.False(Shown("Privacy"));
        StartGame(guonei: true);
        Click("More");
        Click("Privacy");
        Assert.Contains("opens the more-games page", output.ToString());
        Assert.Contains("opens the privacy policy", output.ToString());
    }

    [Fact]
    public void LevelsPastLevelStateAreLockedAndAnOpenOneLoadsWithAnAd()
    {
        // LevelState 2 leaves levels 1 to 3 open: the lock Image shows from level 4, as the loop
        // checks.
        PlayerPrefs.SetInt("LevelState", 2);
        StartGame();
        for (int level = 1; level <= 30; level++)
        {
            Assert.Equal(level > 3, Part(level.ToString()).transform.Find("Image").gameObject.activeSelf);
        }
        Click("4");
        Engine.RunFrames();
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Click("3");
        Engine.RunFrames();
        // The open level loads its scene, and an interstitial ad is shown.
        Assert.Equal("Level 3", SceneManager.GetActiveScene().name);
        Assert.Contains("ads: an interstitial ad was shown", output.ToString());
    }

    [Fact]
    public void AWatchedVideoOpensEveryLevel()
    {
        StartGame();
        Click("Video");
        Engine.RunFrames();
        // One watched video saves LevelState 30, opening level 30 and all below it.
        Assert.Equal(30, PlayerPrefs.GetInt("LevelState"));
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Assert.False(Part("30").transform.Find("Image").gameObject.activeSelf);
    }

    [Fact]
    public void ADirectLevelButtonShowsTheLoadingPanelAndLoadsItsBuildIndex()
    {
        StartGame();
        Part("LevelSelection").GetComponent<level_selection>().level5();
        Assert.True(Shown("LoadingPanel"));
        Engine.Frame();
        Assert.Equal("build index 6", SceneManager.GetActiveScene().name);
    }
}
