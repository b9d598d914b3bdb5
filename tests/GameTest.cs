using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does: the scene, then two seconds of frames.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        // A fresh launch: the game's statics as they start.
        GameConfig.isProgress = false;
        GameConfig.gameStatu = 0;
        GameConfig.isShowPause = false;
        GameConfig.isweb = false;
        ScenceData.instance = new ScenceData();
        PaymentSDK.getInstance.setPaid(false);
        PaymentSDK.getInstance.setGift(false);
        Scene.Build();
        Scene.Frames(2);
    }

    protected string Log => log.ToString();

    /// <summary>Typed commands, as the example takes them; returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = log.GetStringBuilder().Length;
        foreach (var command in commands) Scene.Command(command);
        return Log.Substring(start);
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>The component on the named object anywhere in the scene, shown or hidden.</summary>
    protected static T Part<T>(string name, string root = "UI") where T : Component =>
        (T)TransformUtil.getChildByName(GameObject.Find(root).transform, name).GetComponent(typeof(T).Name);

    protected static string Text(string name, string root = "UI") => Part<TextLable>(name, root).text;

    protected static string Music() => ((AudioSource)SoundManager.instance.GetComponent("AudioSource")).clip.name;

    protected static int Backdrop() => GameObject.Find("back") == null ? 0 : Part<SpriteRenderer>("back").sortingOrder;

    protected void ToGame()
    {
        PlayerPerfsData.setNewHandType(1);
        Run("click btn1Start", "click btnStart");
    }
}
