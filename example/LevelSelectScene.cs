// The scene "LevelSelect" as the game's saved scene would hold it, in place of Unity's scene file: its objects,
// their scripts, the fields that the inspector sets and the buttons' onClick.
using ObvoZa.Frame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LevelSelectScene
{
    // Loads the scene at the next frame; isGuoNei is set in the domestic build's scene.
    public static void Load(bool guonei)
    {
        // The builder is installed before the load is asked for, because the load only runs at the
        // next frame and then calls the builder with the scene's name; any other name builds
        // nothing.
        Engine.sceneBuilder = name =>
        {
            if (name == "LevelSelect")
            {
                Build(guonei);
            }
        };
        SceneManager.LoadScene("LevelSelect");
    }

    static void Build(bool guonei)
    {
        Managers(guonei);
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<TranslateObject>();
        Label(canvas, "Title", "Sniper");
        Label(canvas, "Pause", "PAUSE");
        var loading = Child(canvas, "Loading");
        // Loading starts hidden and is handed to guoneishow on the next line; the tests see it
        // shown on the first Chinese start only.
        loading.SetActive(false);
        Child(canvas, "ChinaPanel").AddComponent<guoneishow>().loading = loading;
        var more = AddButton(canvas, "More");
        // The script is added to the button's own object and its clickMore becomes the click
        // handler; Privacy and NoAds follow the same pattern.
        more.onClick.AddListener(more.gameObject.AddComponent<MoreScript>().clickMore);
        var privacy = AddButton(canvas, "Privacy");
        privacy.onClick.AddListener(privacy.gameObject.AddComponent<YszcScripte>().clickMore);
        Child(canvas, "Panel").AddComponent<BindPayBtnActive>();
        var noAds = AddButton(canvas, "NoAds");
        noAds.onClick.AddListener(noAds.gameObject.AddComponent<noads_pay>().Pay);
        Child(canvas, "Gift").AddComponent<bingOtherNoadBtn>();

        var selection = Child(canvas, "LevelSelection").AddComponent<level_selection>();
        selection.parent = Child(canvas, "Levels").transform;
        // btn_lv gets a Text child and an Image child here; the tests look for level buttons named
        // 1 to 30, each with an Image child that is shown for a locked level.
        selection.btn_lv = AddButton(canvas, "LevelButton");
        Label(selection.btn_lv.gameObject, "Text", "");
        Child(selection.btn_lv.gameObject, "Image");
        selection.LoadingPanel = Child(canvas, "LoadingPanel");
        // Hidden until a level is chosen; the tests see level5 bring it up before the scene loads.
        selection.LoadingPanel.SetActive(false);
        AddButton(canvas, "Video").onClick.AddListener(selection.OnClickVideoBtn);
        AddButton(canvas, "Play").onClick.AddListener(selection.level1);
    }

    // The objects kept from scene to scene: LanguageManager, ADManager and PayManager with its remove-ads button and tip.
    public static void Managers(bool guonei)
    {
        new GameObject("LanguageManager").AddComponent<LanguageManager>().font = new Font("SimHei");
        // A later load makes a second ADManager; its Awake finds the first in _instance and
        // destroys its own object, so the first load's isGuoNei stays in force.
        new GameObject("ADManager").AddComponent<ADManager>().isGuoNei = guonei;
        var pay = new GameObject("PayManager").AddComponent<PayManager>();
        var canvas = Child(pay.gameObject, "Canvas");
        Child(canvas, "PayTest");
        var removeAds = AddButton(canvas, "RemoveAds");
        removeAds.onClick.AddListener(pay.click_showpay);
        pay.adbtn = removeAds.gameObject;
        // The remove-ads button and its tip both start hidden; RemoveAds opens the tip, whose Buy
        // and Close buttons the next lines wire.
        pay.adbtn.SetActive(false);
        pay.noadtip = Label(canvas, "NoAdTip", "VIP");
        pay.noadtip.AddComponent<TranslateObject_enable>();
        AddButton(pay.noadtip, "Buy").onClick.AddListener(pay.clickbtn_noad);
        AddButton(pay.noadtip, "Close").onClick.AddListener(pay.click_colsepaytip);
        pay.noadtip.SetActive(false);
    }

    /// <summary>
    /// Hangs a new object under parent, which is how GameObject.Find and the host's listing reach
    /// it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Label(GameObject parent, string name, string text)
    {
        var label = Child(parent, name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static Button AddButton(GameObject parent, string name) => Child(parent, name).AddComponent<Button>();
}
