/*
 * Build makes the whole scene by hand: Make names each object, parents it and adds its components
 * by type name, and Engine.Prefab lifts a finished tree out of the scene. WindowManager's fields
 * are wired before Engine.Load, so Awake runs only on a finished tree with its inactive flags
 * already set. Frames steps the engine at sixty frames a second. Command turns a typed line into a
 * click, key press, message, pause, wait or printout of the active tree, and then runs two seconds
 * of frames, except after wait or an unknown command.
 */
using System;
using UnityEngine;

/// <summary>
/// What the Unity player and the scene and prefab files do: builds the scene and the prefabs,
/// wires the buttons that the inspector wires, runs frames and takes typed commands.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Clear comes first, so a second Build starts from an empty scene with zero time and empty
        // PlayerPrefs instead of adding to the old tree.
        Engine.Clear();
        Make("Main Camera", null, "Camera", "CameraScript").transform.position = new Vector3(300, 450, -10);
        var ui = Make("UI", null);
        var manager = Make("WindowManager", ui, "WindowManager");
        // WindowLoadConfig is disabled here, so Start and Update skip it until something enables
        // it. Awake and messages still reach it, because Engine.Wake and Engine.Send ignore the
        // enabled flag.
        var mov = Make("scenceMov", ui, "ScenceChange", "WindowLoadConfig", "WindowLoadLevel");
        ((Behaviour)mov.GetComponent("WindowLoadConfig")).enabled = false;
        Make("Scence", mov).transform.localScale = new Vector3(3.5f, 3.5f, 1);
        Make("logo", mov);
        Clip(Make("company", mov, "Animator"), "company", 1, "onStartMain");
        var pop = Make("MainPopUpSys", ui, "MainPopUpSys");
        Make("back", pop, "SpriteRenderer").SetActive(false);
        Make("ext", pop).SetActive(false);
        Make("SoundManager", ui, "SoundManager");
        Make("SoundEffctManager", ui, "SoundEffctManager");
        // The charge window's parts hang under an inactive content child, so they stay hidden and
        // unwoken until content is activated.
        var content = Make("content", Make("windowCJ", ui, "WindowCJ"));
        content.SetActive(false);
        Make("btnOK", content, "ButtonBase");
        // The loop builds six icons, ico1 to ico6, each with its own txtDiamon and txtPrice
        // labels.
        for (int i = 1; i <= 6; i++)
        {
            var ico = Make("ico" + i, content, "ButtonBase");
            Make("txtDiamon", ico, "TextLable");
            Make("txtPrice", ico, "TextLable");
        }
        content = Make("content", Make("windowGift", ui, "GiftUI"));
        content.SetActive(false);
        foreach (var name in new[] { "btnOK", "btnGetFreeKey1", "btnExchangeGift1", "btnGetFreeKey2", "btnExchangeGift2" })
            Make(name, content, "ButtonBase");
        Make("PlatFormConfig", ui, "PlatFormConfig");
        Make("IOSProvider", ui, "IOSProvider");

        // Each panel except the bare shop object is built as a tree and then passed through
        // Engine.Prefab. That takes its root out of the scene, so none of them wakes here; only
        // clones of them join the scene.
        var windows = (WindowManager)manager.GetComponent("WindowManager");
        windows.scenceMov = mov;
        windows.pannelPres = new[] { MainPrefab(), LevelPrefab(), Engine.Prefab(new GameObject("shop")), GamePrefab(),
            Engine.Prefab(Make("piantou", null, "WindowPiantou")), PianweiPrefab() };
        // Load must come last: Awake runs only from here, after every field above has been set.
        Engine.Load();
    }

    static GameObject MainPrefab()
    {
        var main = Make("windowMain", null, "WindowMain", "WindowMainSelect");
        Make("ShouYe", main);
        Make("showMain", main).SetActive(false);
        foreach (var name in new[] { "btn1Start", "btn3Option ", "btnShare", "btnRate", "btnMore", "btnGift" })
            Make(name, main, "ButtonBase");
        // Transform.Find looks only at direct children, which is why btnGift must be made directly
        // under windowMain.
        main.transform.Find("btnGift").gameObject.SetActive(false);
        var info = Make("i", main, "WindowI");
        info.SetActive(false);
        Make("btnOK", info, "ButtonBase");
        return Engine.Prefab(main);
    }

    static GameObject LevelPrefab()
    {
        var level = Make("windowLevel", null, "WindowLevel");
        // The level window is its own receiver, so a click on btnBack sends onBack to the
        // components of windowLevel itself.
        Button("btnBack", level, level, "onBack");
        Button("btnStart", level, level, "onshowShop");
        return Engine.Prefab(level);
    }

    static GameObject GamePrefab()
    {
        var game = Make("windowGame", null, "WindowGuide");
        var count = Make("count", game, "WindowCount");
        Make("uiLable", count, "TextLable");
        Make("level", count);
        Clip(Make("mov", count, "Animator"), "Ready", 3, "onEnd");

        var shop = Make("shop", game, "WindowShop");
        shop.SetActive(false);
        var shopUI = Make("shopUI", shop);
        foreach (var name in new[] { "shopback", "itemSelect", "onback" })
            Make(name, shopUI, "SpriteRenderer");
        Make("btnMainGame", shopUI, "ButtonBase");
        // item is made without a parent and then becomes the prefab in itemPre, so only its clones
        // ever appear in the scene.
        var item = Make("item", null, "ButtonShopItem", "SpriteRenderer");
        Make("txtNum", item, "TextLable");
        ((WindowShopItems)Make("itemContainer", shopUI, "WindowShopItems").GetComponent("WindowShopItems")).itemPre = Engine.Prefab(item);

        var buy = Make("buyUI", shop, "WindowBuy");
        buy.SetActive(false);
        foreach (var name in new[] { "shopBuy", "itemBackShow", "useUI", "title", "itemWord" })
            Make(name, buy, "SpriteRenderer");
        Make("skillNum", Make("skillIco", buy, "SpriteRenderer"), "TextLable");
        Make("uiUse", buy).SetActive(false);
        Make("txtGold", buy, "TextLable");
        Make("buyGold", buy, "ButtonBase");
        Make("buyUse", buy, "ButtonBase");
        Button("buyDiamon", buy, buy, "onDiamon");
        Button("btnClose", buy, buy, "onclose");

        var end = Make("end", game, "WindowEnd");
        foreach (var name in new[] { "pannelWin", "pannelFail", "pannelPause" })
            Make(name, end).SetActive(false);
        var down = Make("downContainer", game, "HPShower");
        Make("txtGold", down, "TextLable");
        Make("txtNum", Make("btnSkill", down, "ButtonSkill"), "TextLable");

        // Giving the path ui/guide/guide1 lets Resources.Load find this prefab later. The returned
        // object is not kept here.
        Engine.Prefab(Make("guide1", null, "Guide1", "SpriteRenderer"), "ui/guide/guide1");
        return Engine.Prefab(game);
    }

    static GameObject PianweiPrefab()
    {
        var pianwei = Make("pianwei", null, "WindowPianwei");
        Make("1back", pianwei, "BackRenderer2");
        return Engine.Prefab(pianwei);
    }

    /// <summary>
    /// Components are added in the order given. An object without a parent starts as a scene root,
    /// which is why the prefab builders pass their roots to Engine.Prefab.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params string[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        foreach (var component in components) go.AddComponent(component);
        return go;
    }

    // A button that the prefab wires in the inspector.
    static void Button(string name, GameObject parent, GameObject receiver, string call)
    {
        var button = (ButtonBase)Make(name, parent, "ButtonBase").GetComponent("ButtonBase");
        button.eventReceiver = receiver;
        button.callWhenFinished = call;
    }

    static void Clip(GameObject go, string clip, float seconds, string endEvent) =>
        ((Animator)go.GetComponent("Animator")).AddClip(clip, seconds, endEvent);

    public static void Frames(float seconds)
    {
        // Math.Round turns seconds into a whole number of frames: 2 gives 120 frames, and 0.01
        // rounds 0.6 up to 1 frame.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
    }

    /// <summary>
    /// click NAME, key KEY, send NAME METHOD [ARG], pause, show: each followed by two seconds of
    /// frames; wait SECONDS runs that many seconds.
    /// </summary>
    public static void Command(string line)
    {
        // The words come from splitting on single spaces. click, however, takes everything after
        // its first six characters, so a name that contains or ends with a space, such as
        // "btn3Option ", reaches Find whole.
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "click":
                Find(line.Substring(6))?.SendMessage("OnMouseUpAsButton");
                break;
            case "key":
                // The word must match a KeyCode name, such as Escape. The key counts as held
                // during the next frame, which the two seconds of frames that follow supply.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "send":
                // Without a fourth word the value is null, so "send windowLevel onBack" calls the
                // form of onBack that takes no argument. A fourth word is passed as a string,
                // which Engine.Call converts to the parameter's type.
                Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            case "pause":
                Engine.Pause();
                break;
            case "wait":
                Frames(float.Parse(words[1]));
                // wait returns here, so it runs only its own frames and not the extra two seconds.
                return;
            case "show":
                foreach (var root in Engine.Roots) Show(root.transform, "");
                break;
            default:
                Console.WriteLine("commands: click NAME, key Escape, send NAME METHOD [ARG], pause, wait SECONDS, show");
                return;
        }
        Frames(2);
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so a window inside an inactive parent cannot
        // be clicked or sent messages.
        var go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no active object named '" + name + "'");
        return go;
    }

    static void Show(Transform t, string indent)
    {
        // An inactive object hides its whole subtree from the printout. Objects carrying a
        // TextLable print its text after a colon.
        if (!t.gameObject.activeSelf) return;
        var label = t.GetComponent("TextLable") as TextLable;
        Console.WriteLine(indent + t.name + (label != null ? ": " + label.text : ""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
