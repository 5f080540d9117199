// Stands in for Unity's scenes and input: builds the scenes, and turns typed commands into clicks and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using static UnityEngine.Object;

/// <summary>
/// The start: boots the game, then reads one command a line and prints what the scene shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// Cells of the current scene that Show prints and commands reach; Build fills them for the
    /// scene it builds, and _parts follows the avatar's part order of skin, nose, aces, hair.
    /// </summary>
    private static Text[] _hud, _per, _coins;
    private static InputField _name;
    private static Transform[] _rows;
    private static Image[] _parts;
    private static Transform _list;

    public static void Main()
    {
        // The invariant culture makes float.Parse read "0.5" with a dot and prints angles such as
        // -22.5 the same way on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Build must be hooked before the first LoadScene, which calls it; Boot loads first so its
        // kept object and managers are in place when Menu is built and woken.
        SceneManager._build = Build;
        SceneManager.LoadScene("Boot");
        SceneManager.LoadScene("Menu");
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ');
            // arg is everything after the first word, so "go Shop" gives "Shop"; equip takes its
            // two numbers from w[1] and w[2] instead.
            string arg = line.Substring(w[0].Length).Trim();
            // This is null outside Menu, so menu commands in other scenes throw and land in the
            // catch below.
            SceneController menu = FindObjectOfType<SceneController>();
            try
            {
                switch (w[0])
                {
                    case "go": menu.ChangeScene(arg); break;
                    case "close": FindObjectOfType<Shop>().CloseShop("Menu"); break;
                    case "new": menu.Create(); break;
                    case "bag": menu.Refresh(); break;
                    case "equip": _rows[int.Parse(w[1])].GetChild(int.Parse(w[2])).GetComponent<Slot>().Change(); break;
                    case "profile": menu.PerHUD(); break;
                    case "name": menu.SetName(arg); break;
                    case "buy": _list.GetChild(int.Parse(arg)).GetComponent<Slot>().Sell(); break;
                    case "spin":
                        // The axis stays set after the frame, so later frames read it until
                        // another spin changes it.
                        Input._axes["Horizontal"] = float.Parse(arg);
                        // One half-second frame runs every script's Update once; with _sense 90
                        // and axis 0.5 the tests expect the tip at -22.5.
                        SceneManager.Frame(0.5f);
                        break;
                    case "video": FindObjectOfType<VideoManager>().PlayVideo(int.Parse(arg)); break;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a null scene object, a bad number or an index past the
                // cells, prints this and the loop goes on; unknown commands do nothing, but the
                // screen is still shown.
                Console.WriteLine("not here");
            }
            Show();
        }
    }

    private static void Build(string _scene)
    {
        // Commands reach only the current scene's cells.
        _rows = null;
        _list = null;
        if (_scene == "Boot")
        {
            GameObject boot = new GameObject("Boot");
            // Values are set by field name before LoadScene wakes the scripts, so Awake and Start
            // already see them.
            Add<GameManager>(boot, "_nick", "Player", "_lvls", new[] { "Novice", "Adept", "Master" },
                "_money", 100, "_startMoney", 100, "_sense", 90f);
            Add<DataController>(boot);
            Add<Bag>(boot, "_skins", Items("skin", 10, 20, 30), "_noses", Items("nose", 15, 25),
                "_aces", Items("aces", 40, 50), "_hairs", Items("hair", 20, 35));
            Add<QuestsManager>(boot, "_goal", 2, "_reward", 50);
        }
        else if (_scene == "Menu")
        {
            // Five rows print as bag 0 to bag 4; the SceneController gets their GameObjects and
            // two cell prefabs.
            _rows = Parts<Transform>(5);
            Add<SceneController>(new GameObject("Menu"), "_contents", new List<GameObject>(),
                "_bagHandler", _rows.Select(r => r.gameObject).ToArray(), "_bagContent", new[] { Prefab(), Prefab() },
                "_mainHUD", _hud = Parts<Text>(4), "_perHUD", _per = Parts<Text>(4), "_editName", _name = Parts<InputField>(1)[0]);
            _parts = Parts<Image>(4);
            Add<Avatar>(new GameObject("Avatar"), "_skin", _parts[0], "_nose", _parts[1], "_aces", _parts[2], "_hair", _parts[3]);
        }
        else if (_scene == "Shop")
        {
            // _list is the row the shop's cells go under, and buy picks a cell by its child
            // position there.
            Add<Shop>(new GameObject("Shop"), "_anim", Parts<Animator>(1)[0], "_content", Prefab(),
                "_handler", _list = Parts<Transform>(1)[0], "_contents", new List<GameObject>(), "_coinsTxt", _coins = Parts<Text>(2));
        }
        else if (_scene == "Questions")
        {
            Add<QuestionsManager>(new GameObject("Questions"));
            Add<TipItem>(new GameObject("Tip"));
            Add<VideoManager>(new GameObject("Video"), "_videoPlayer", Parts<VideoPlayer>(1)[0], "_videos", new[] { new VideoClip { name = "intro" }, new VideoClip { name = "lesson" } });
        }
    }

    private static void Show()
    {
        string scene = SceneManager.GetActiveScene().name;
        // Every screen starts with this header, which the tests split the output on.
        Console.WriteLine("# " + scene);
        if (scene == "Menu")
        {
            Console.WriteLine("hud: " + Texts(_hud) + "\nprofile: " + Texts(_per) + " | name: " + _name.text);
            for (int i = 0; i < _rows.Length; i++)
            {
                Console.WriteLine("bag " + i + ": " + Cells(_rows[i]));
            }
            // A part with no sprite prints "-".
            Console.WriteLine("avatar: " + string.Join(" ", _parts.Select(p => p.sprite?.name ?? "-")));
        }
        else if (scene == "Shop")
        {
            // The first Animator found is the shop's, and its trigger prints as empty until one is
            // set.
            Console.WriteLine("coins: " + Texts(_coins) + " | trigger: " + FindObjectOfType<Animator>()._trigger
                + "\nshop: " + Cells(_list));
        }
        else if (scene == "Questions")
        {
            // A missing clip prints as nothing after "video: ".
            Console.WriteLine("tip: " + FindObjectOfType<TipItem>().transform.eulerAngles.y
                + " | video: " + FindObjectOfType<VideoPlayer>().clip?.name);
        }
    }

    /// <summary>
    /// Adds a component with its inspector values, given as pairs of field name and value.
    /// </summary>
    private static T Add<T>(GameObject _g, params object[] _fields) where T : Component, new()
    {
        T c = _g.AddComponent<T>();
        for (int i = 0; i < _fields.Length; i += 2)
        {
            // Fields come in pairs of name and value, looked up on T itself with any access; each
            // name must be declared on T, or GetField returns null and the call throws.
            typeof(T).GetField((string)_fields[i], Members).SetValue(c, _fields[i + 1]);
        }
        return c;
    }
    private static T[] Parts<T>(int _count) where T : Component, new()
    {
        return Enumerable.Range(0, _count).Select(i => new GameObject(typeof(T).Name))
            .Select(g => g.GetComponent<T>() ?? g.AddComponent<T>()).ToArray();
    }
    private static List<Item> Items(string _kind, params int[] _prices)
    {
        // The list index is the catalog id: Items("skin", 10, 20, 30) gives skin0 at 10, skin1 at
        // 20 and skin2 at 30.
        return _prices.Select((p, i) => new Item { _icon = new Sprite { name = _kind + i }, _price = p }).ToList();
    }
    /// <summary>
    /// A cell: child 0 shows the price in the shop, child 1 the icon.
    /// </summary>
    private static GameObject Prefab()
    {
        // The cell is itself a scene object, like every GameObject made here.
        GameObject cell = new GameObject("Cell");
        Text price = Parts<Text>(1)[0];
        price.transform.SetParent(cell.transform, false);
        Parts<Image>(1)[0].transform.SetParent(cell.transform, false);
        Add<Slot>(cell, "_priceTxt", price);
        return cell;
    }
    private static string Cells(Transform _row)
    {
        // Each cell prints its icon name, then its price text, trimmed, so a cell with no price
        // shows just "skin2".
        return string.Join(", ", Enumerable.Range(0, _row.childCount).Select(_row.GetChild)
            .Select(c => (c.GetChild(1).GetComponent<Image>().sprite.name + " " + c.GetChild(0).GetComponent<Text>().text).Trim()));
    }
    private static string Texts(Text[] _texts)
    {
        // A null text joins as empty, giving "5 |  |" when the second coin label is unset.
        return string.Join(" | ", _texts.Select(t => t.text));
    }
}
