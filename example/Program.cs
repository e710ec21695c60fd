// The host's part, as the Unity scene and its player would do it: builds the scene, then reads
// commands from standard input (show, click, wait, set, get) and prints the screen in words.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // How many entries the scene gives each list field.
    static Dictionary<string, int> listSizes = new Dictionary<string, int> { ["iconSprite"] = 2, ["RedPackTipsSprite"] = 4, ["StarList"] = 3 };
    /// <summary>
    /// Types and static fields are found by plain name in this assembly, so a window must be a type
    /// named after its GameUIType value plus Window, in no namespace.
    /// </summary>
    static Assembly game = typeof(BaseUI).Assembly;
    /// <summary>
    /// Set by BuildScene; Window and Screen read it, so BuildScene must run before any command.
    /// </summary>
    static GameObject canvas;

    public static void Main()
    {
        BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped, so Execute always gets a first word here.
            if (line.Trim() != "")
                Console.Write("> " + line + "\n" + Execute(line));
        }
    }

    /// <summary>
    /// A canvas with UIMgr, the six windows and the news label; the managers, a board with five
    /// boxes, the item prefabs and the sprites that Resources serves.
    /// </summary>
    public static void BuildScene()
    {
        canvas = new GameObject("Canvas");
        canvas.AddComponent<UIMgr>();
        foreach (GameUIType type in Enum.GetValues(typeof(GameUIType)))
        {
            // Named after its type, e.g. RewardBoxWindow, the name that UIMgr.ShowUI and Window
            // look up; windows start hidden, so Screen lists only the ones shown since.
            var window = Add(canvas, game.GetType(type + "Window"));
            window.gameObject.SetActive(false);
        }
        // The last child of the canvas; Screen passes over it because it carries no BaseUI.
        Add(canvas, typeof(CanvasNewsMgr));
        Add(null, typeof(AsMgr));
        Add(null, typeof(SoundMgr));
        // Five slots with one box each; Screen prints a slot as box while it has a child, and as
        // -- once it is emptied.
        var board = Add(null, typeof(SynthesisMgr)).transform;
        for (int i = 0; i < 5; i++)
        {
            var slot = new GameObject("slot" + i);
            slot.transform.SetParent(board);
            new GameObject("box").transform.SetParent(slot.transform);
        }
        Resources.Add("Prefab/ItemPrefab/bossIllustrateItem", Add(null, typeof(bossIllustrateItem)).gameObject);
        Resources.Add("Prefab/ItemPrefab/RedPackeffItem", Add(null, typeof(RedPackeffItem)).gameObject);
        for (int i = 0; i < SyGameIllustratedData.IllustratedList.Count; i++)
            Resources.Add("BossPng/" + i, new Sprite { name = "BossPng/" + i });

        // Each event type gets a handler that logs it with its arguments, e.g. event:
        // Illustarted_Complete(0, 2), the line that Screen prints and the tests look for.
        foreach (GMEventType e in Enum.GetValues(typeof(GMEventType)))
            GameEventConter.Instance.AddEvent(e, param => Debug.Log("event: " + e + "(" + string.Join(", ", param) + ")"));
    }

    /// <summary>
    /// An object holding the component, its public widget fields wired to child objects named
    /// after the fields and its list fields filled with blank sprites or child objects.
    /// </summary>
    static Component Add(GameObject parent, Type type)
    {
        var go = new GameObject(type.Name);
        go.transform.SetParent(parent?.transform);
        var component = go.AddComponent(type);
        object Widget(Type widgetType, string name)
        {
            if (widgetType == typeof(Sprite))
                return new Sprite { name = name };
            var child = new GameObject(name);
            child.transform.SetParent(go.transform);
            // Any other type is added as a component, so a public non-list field must be a
            // GameObject, Transform, Sprite or Component type, or the cast in AddComponent throws.
            return widgetType == typeof(GameObject) ? child : widgetType == typeof(Transform) ? child.transform : child.AddComponent(widgetType);
        }
        foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A generic field is taken to be a list, and its name must be a key of listSizes or
            // the lookup throws; StarList, for one, gets StarList0 to StarList2.
            if (f.FieldType.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(f.FieldType);
                for (int i = 0; i < listSizes[f.Name]; i++)
                    list.Add(Widget(f.FieldType.GetGenericArguments()[0], f.Name + i));
                f.SetValue(component, list);
            }
            else
            {
                f.SetValue(component, Widget(f.FieldType, f.Name));
            }
        }
        return component;
    }

    public static BaseUI Window(string type) => canvas.transform.Find(type + "Window").GetComponent<BaseUI>();

    /// <summary>Runs one command and returns the screen in words.</summary>
    public static string Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var output = new StringBuilder();
        try
        {
            switch (words[0])
            {
                case "show":
                    // Words after the window name become show arguments, CostType names as enum
                    // values and the rest as strings: show RewardBox 1500 OffLine passes "1500"
                    // and CostType.OffLine.
                    var args = words.Skip(2).Select(a => Enum.IsDefined(typeof(CostType), a) ? Enum.Parse(typeof(CostType), a) : a);
                    UIMgr.ins.ShowUI(Enum.Parse<GameUIType>(words[1]), args.ToArray());
                    break;
                case "click":
                    var window = Window(words[1]);
                    // A public parameterless method called by name, like a button press; an
                    // unknown name ends in an error line.
                    window.GetType().GetMethod(words[2]).Invoke(window, null);
                    break;
                case "wait":
                    Time.Pass(float.Parse(words[1]));
                    break;
                case "set":
                    // The name has the form Type.field, e.g. SyGameLevelData.NowLevel; the text is
                    // converted to the field's type, which fails for a type such as NumberClass.
                    var field = Static(words[1]);
                    field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
                    break;
                case "get":
                    var value = Static(words[1]).GetValue(null);
                    // Collections print comma-separated, but a string, though enumerable, prints
                    // whole.
                    output.AppendLine(words[1] + " = " + (value is IEnumerable e && !(value is string) ? string.Join(", ", e.Cast<object>()) : value));
                    break;
                default:
                    output.AppendLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Reflection wraps what the invoked method throws, so the inner exception's message is
            // the useful one.
            output.AppendLine("error: " + (ex.InnerException ?? ex).Message);
        }
        return Screen(output);
    }

    static FieldInfo Static(string name)
    {
        var parts = name.Split('.');
        return game.GetType(parts[0]).GetField(parts[1]);
    }

    static string Screen(StringBuilder output)
    {
        for (int i = 0; i < canvas.transform.childCount; i++)
        {
            var window = canvas.transform.GetChild(i);
            if (window.gameObject.activeSelf && window.GetComponent<BaseUI>() != null)
            {
                output.AppendLine("[" + window.name + "]");
                Describe(window, "  ", output);
            }
        }
        output.AppendLine("news: " + CanvasNewsMgr.ins.lbNews.text);
        var board = SynthesisMgr.ins.transform;
        output.AppendLine("board: " + string.Join(" ", Enumerable.Range(0, board.childCount).Select(i => board.GetChild(i).childCount > 0 ? "box" : "--")));
        foreach (var logged in Debug.Logged)
            output.AppendLine("* " + logged);
        // Cleared after printing, so each screen shows only what its own command logged.
        Debug.Logged.Clear();
        return output.ToString();
    }

    // Each shown object under t with its text or sprite.
    static void Describe(Transform t, string indent, StringBuilder output)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            var child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
                continue;
            var text = child.GetComponent<Text>();
            var image = child.GetComponent<Image>();
            // The sprite test uses the engine's bool conversion, so a missing or destroyed sprite
            // reads no sprite.
            output.AppendLine(indent + child.name + (text != null ? ": " + text.text : "") + (image != null ? " [" + (image.sprite ? image.sprite.name : "no sprite") + "]" : ""));
            Describe(child, indent + "  ", output);
        }
    }
}
