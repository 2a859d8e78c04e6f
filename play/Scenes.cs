// The start's scenes: in place of Unity's scene files, each scene of the game is built here from the
// real scripts in src/, with the inspector fields that they read (shared/GAME.md lays them out).
// Art is blank: a sprite is a name. Each UI button is named after the handler its onClick calls.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each scene's builder is registered under the name that Boot, Application.LoadLevel and
/// SceneManager.LoadSceneAsync look up. The engine clears the loaded objects before it runs a
/// builder, so everything a builder makes with Make lands in the new scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("StartUI", StartUI);
        Engine.AddScene("Loading1", Loading1);
        Engine.AddScene("LoadingScene", LoadingScene);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("End", End);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are taken relative to the parent. For
    /// example, StartBtn at (0, 2) under StartUI at (0, 0) sits at world (0, 2).
    /// </summary>
    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Children of a hidden object are inactive through activeInHierarchy. So Find, button clicks
    /// and Look all skip them until a script shows the parent.
    /// </summary>
    private static GameObject Hidden(GameObject hidden)
    {
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The engine fires onClick on the frame the left button is released over this object's box,
    /// which is one unit a side at the default scale. When boxes overlap, the first active button
    /// in creation order wins.
    /// </summary>
    private static GameObject Button(string name, float x, float y, UnityAction handler, GameObject parent = null)
    {
        var made = Make(name, x, y, parent);
        made.AddComponent<Button>().onClick.AddListener(handler);
        return made;
    }

    /// <summary>
    /// RuleUI and AboutUI start hidden, so Return and FanHui can only be clicked after a handler
    /// shows their panel. Each handler is bound to this one UIBtn instance.
    /// </summary>
    private static void StartUI()
    {
        var menu = Make("UIBtn", 0, 0).AddComponent<UIBtn>();
        menu.StartUI = Make("StartUI", 0, 0, menu.gameObject);
        menu.RuleUI = Hidden(Make("RuleUI", 0, 0, menu.gameObject));
        menu.AboutUI = Hidden(Make("AboutUI", 0, 0, menu.gameObject));
        Button("StartBtn", 0, 2, menu.StartBtn, menu.StartUI);
        Button("RuleBtn", 0, 1, menu.RuleBtn, menu.StartUI);
        Button("About", 0, 0, menu.About, menu.StartUI);
        Button("Exit", 0, -1, menu.Exit, menu.StartUI);
        Button("Return", 0, -2, menu.Return, menu.RuleUI);
        Button("FanHui", 0, -3, menu.FanHui, menu.AboutUI);
        // The clouds have no parent, so hiding the menu panels leaves them shown.
        Make("Cloud1", 0, 300).AddComponent<image1_cloud_controll>();
        Make("Cloud2", 600, 200).AddComponent<image2_cloud_controll>();
    }

    private static void Loading1()
    {
        var go = Make("Go", 0, 0);
        // The Button is added before OnPress, and the handler is bound to the OnPress on this same
        // object.
        go.AddComponent<Button>().onClick.AddListener(go.AddComponent<OnPress>().Go);
    }

    private static void LoadingScene()
    {
        var loading = Make("Loading", 0, 0).AddComponent<Loading>();
        loading.m_Slider = Make("Slider", 0, -1, loading.gameObject).AddComponent<Slider>();
        loading.m_Text = Make("Text", 0, 1, loading.gameObject).AddComponent<Text>();
    }

    private static GameObject Drawn(GameObject drawn, Sprite sprite)
    {
        drawn.AddComponent<SpriteRenderer>().sprite = sprite;
        return drawn;
    }

    /// <summary>A world object with a sprite and a collider, hidden until a script shows it.</summary>
    private static GameObject Prompt(string name, float x)
    {
        // The prompt sits at y = -5 with a one-unit collider box. Its sprite carries the prompt's
        // own name.
        var prompt = Drawn(Make(name, x, -5), new Sprite(name));
        prompt.AddComponent<Collider>();
        return Hidden(prompt);
    }

    /// <summary>
    /// Takes the first six entries; an array shorter than six throws.
    /// </summary>
    private static (Sprite, Sprite, Sprite, Sprite, Sprite, Sprite) Six(Sprite[] faces) =>
        (faces[0], faces[1], faces[2], faces[3], faces[4], faces[5]);

    private static void MainScene()
    {
        // The camera sits at z = -10 and its rays run along +z. A collider on an object at z = 0
        // is therefore hit at distance (0 - (-10)) / 1 = 10.
        Make("Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var manager = Make("GameManager", 0, 0);
        var all = manager.AddComponent<ALL>();
        // The 296 cards, Card0 to Card295, are prefabs held outside the scene. Find and Look only
        // see the copies that Instantiate puts into the scene.
        all.Prefabs = Enumerable.Range(0, 296).Select(n => Drawn(GameObject.Prefab("Card" + n), new Sprite("Card" + n))).ToArray();
        // These arrays and children each have 64 slots, one per board square that the tests check.
        all.BianNum = new int[64];
        all.XiangNum = new int[64];
        all.GuaNum = new int[64];
        all.children = new int[64];
        var pause = manager.AddComponent<Manager>();
        pause.ChangeAAA = new Sprite("ChangeAAA");
        pause.ChangeAAAAA = new Sprite("ChangeAAAAA");
        Make("Board", 0, 0);
        // Both pieces start on the same spot.
        Drawn(Make("1", -4.15f, 4.15f), new Sprite("Piece1"));
        Drawn(Make("2", -4.15f, 4.15f), new Sprite("Piece2"));

        var right = Prompt("Right", -3);
        var wrong = Prompt("Wrong", -1);
        var switch1 = Prompt("Switch1", 1);
        var switch2 = Prompt("Switch2", 3);
        var faces1 = Enumerable.Range(1, 6).Select(n => new Sprite("Num" + n)).ToArray();
        // The second die's faces are named Num11 to Num66; for n = 2, "Num" + n + n gives "Num22".
        var faces2 = Enumerable.Range(1, 6).Select(n => new Sprite("Num" + n + n)).ToArray();

        // The die object shares the name Num1 with its first face sprite, and "hold Num1" finds it
        // by that name.
        var die1 = Drawn(Make("Num1", -6.5f, -2.5f), faces1[0]);
        var turn1 = die1.AddComponent<NumTurn>();
        (turn1.Num1, turn1.Num2, turn1.Num3, turn1.Num4, turn1.Num5, turn1.Num6) = Six(faces1);
        turn1.YPrefabs = faces1.Select(face => Drawn(GameObject.Prefab("Y" + face.name), face)).ToArray();
        (turn1.Right, turn1.Wrong, turn1.Switch1, turn1.Switch2) = (right, wrong, switch1, switch2);
        turn1.col1 = die1.AddComponent<Collider>();

        var die2 = Drawn(Make("Num2", 5.5f, -2.5f), faces2[0]);
        var turn2 = die2.AddComponent<NumTurn1>();
        (turn2.Num1, turn2.Num2, turn2.Num3, turn2.Num4, turn2.Num5, turn2.Num6) = Six(faces2);
        turn2.YPrefabs2 = faces2.Select(face => Drawn(GameObject.Prefab("Y" + face.name), face)).ToArray();
        (turn2.Right, turn2.Wrong, turn2.Switch1, turn2.Switch2) = (right, wrong, switch1, switch2);
        turn2.col2 = die2.AddComponent<Collider>();

        // The help plane starts hidden, and Txt and Txt2 are made under it, so they hide and show
        // with it.
        var help = Hidden(Make("QiuZhuPlane", 0, 0));
        var canvas = Make("Canvas", 0, 0);
        var conti = canvas.AddComponent<Conti>();
        (conti.Right, conti.Wrong, conti.Switch1, conti.Switch2) = (right, wrong, switch1, switch2);
        conti.colRight = right.GetComponent<Collider>();
        conti.colWrong = wrong.GetComponent<Collider>();
        conti.colSwitch1 = switch1.GetComponent<Collider>();
        conti.colSwitch2 = switch2.GetComponent<Collider>();
        (conti.Num1, conti.Num2, conti.Num3, conti.Num4, conti.Num5, conti.Num6) = Six(faces1);
        (conti.Num11, conti.Num22, conti.Num33, conti.Num44, conti.Num55, conti.Num66) = Six(faces2);
        conti.QiuZhuPlane = help;
        var hints = canvas.AddComponent<CreatScr>();
        // Hints.txt is read from the program's base directory. A missing file throws out of the
        // scene build.
        hints.text = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Hints.txt")));
        // The array gets one slot per '-'-separated piece. For example, "a-b-c" gives 3 slots, and
        // an empty file gives 1.
        hints.m_trantxt = new string[hints.text.text.Split('-').Length];
        hints.Txt = Make("Txt", -2, 6, help);
        hints.Txt.AddComponent<Text>();
        hints.Txt2 = Make("Txt2", 2, 6, help);
        hints.Txt2.AddComponent<Text>();
        hints.QiuZhuPlane = help;
        (hints.Right, hints.Wrong, hints.Switch1, hints.Switch2) = (right, wrong, switch1, switch2);

        // The pause plane starts hidden, so ReStart, Quit and Return cannot be clicked until it is
        // shown.
        var plane = Hidden(Make("UIPlane", 0, 0));
        Button("ReStart", -2, -7, pause.ReStart, plane);
        Button("Quit", 0, -7, pause.Quit, plane);
        Button("Return", 2, -7, pause.Return, plane);
        pause.UIPlane = plane;
        var clock = Make("Timer", 7, 2);
        // The timer text starts disabled, so Look omits it until a script enables it.
        clock.AddComponent<Text>().enabled = false;
        var timer = clock.AddComponent<Timer>();
        (timer.t, timer.Right, timer.Wrong, timer.Switch1, timer.Switch2, timer.UIPlane) = (clock, right, wrong, switch1, switch2, plane);
        // ChangeA has no SpriteRenderer, so Look reports it through the Image sprite, ChangeAAAAA.
        Button("ChangeA", 7, 3, pause.ChangeA).AddComponent<Image>().sprite = pause.ChangeAAAAA;
        Button("QiuZhu", 7, 4, hints.QiuZhu);
    }

    private static void End()
    {
        var end = Make("EndUI", 0, 0).AddComponent<EndUI>();
        Button("Restart", 0, 1, end.Restart, end.gameObject);
        Button("Exit", 0, -1, end.Exit, end.gameObject);
    }
}
