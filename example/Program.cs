// The host's part, in place of Unity and a player: it loads the scene "LevelSelect", runs the frames, and clicks
// the button that each line of standard input names. `guonei` on the command line makes the domestic build.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

LevelSelectScene.Load(args.Contains("guonei"));
RunAndShow();
string line;
while ((line = Console.ReadLine()) != null)
{
    var target = GameObject.Find(line.Trim());
    var button = target ? target.GetComponent<Button>() : null;
    if (!button)
    {
        Console.WriteLine("no button named \"" + line.Trim() + "\" here");
        continue;
    }
    button.onClick.Invoke();
    RunAndShow();
}

// What a player would see: the scene's name, then each active object, with its text, under its parent.
static void RunAndShow()
{
    Engine.RunFrames();
    Console.WriteLine("== scene " + SceneManager.GetActiveScene().name);
    foreach (var root in Engine.roots)
    {
        Show(root.transform, "");
    }
}

static void Show(Transform part, string indent)
{
    if (!part.gameObject.activeSelf)
    {
        return;
    }
    var text = part.GetComponent<Text>();
    Console.WriteLine(indent + part.gameObject.name + (text ? ": " + text.text : ""));
    foreach (Transform child in part)
    {
        Show(child, indent + "  ");
    }
}
