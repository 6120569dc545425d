// The host: it does the engine's part for the game. It registers the scenes and the sounds, loads
// "Menu", and reads one typed command a line; each command then runs one frame.
//   show               each active Text or InputField as `path = text`, each active Image with art as
//                      `path <sprite>`, each active Button as `[name]`, then a blank line
//   click NAME [N]     clicks the N-th (default first) active button of that name
//   type NAME TEXT     types into the active InputField NAME
//   down X Y / drag X Y / up X Y   press, drag and release the pointer at a screen point
//   wait S             runs S seconds of game time at 60 frames a second
//   quit               saves and ends (so does the end of the input)
// Usage: Example PREFS_FILE [SEED]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int scene;
    static bool dragging;
    static Vector2 pressed;

    static void Main(string[] args)
    {
        PlayerPrefs.File = args.Length > 0 ? args[0] : null;
        if (args.Length > 1) UnityEngine.Random.InitState(int.Parse(args[1]));
        foreach (FieldInfo f in typeof(MusicName).GetFields())
            Engine.RegisterResource("Audio/" + f.GetValue(null), new AudioClip { name = (string)f.GetValue(null) });
        Engine.RegisterScene("Menu", Scenes.BuildMenu);
        foreach (int id in new[] { 0, 1, 2, 3, 4, 12, 13, 14 })
            Engine.RegisterScene("Play" + id, Scenes.BuildPlay);
        SceneManager.LoadScene("Menu");
        Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Run(line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Runs one frame; after a scene load one more, so that the new scene has started.
    /// </summary>
    static void Frame()
    {
        Engine.Step();
        Scene now = SceneManager.GetActiveScene();
        if (now.handle == scene) return;
        scene = now.handle;
        Console.WriteLine("scene: " + now.name);
        Engine.Step();
    }

    static void Run(string[] cmd)
    {
        if (cmd.Length == 0) return;
        switch (cmd[0])
        {
            case "show":
                Show();
                break;
            case "click":
                Button button = Active<Button>(cmd[1]).ElementAtOrDefault(cmd.Length > 2 ? int.Parse(cmd[2]) - 1 : 0);
                if (button == null) Console.WriteLine("no button " + cmd[1]);
                else button.onClick.Invoke();
                break;
            case "type":
                InputField field = Active<InputField>(cmd[1]).FirstOrDefault();
                if (field == null) Console.WriteLine("no input " + cmd[1]);
                else field.text = cmd.Length > 2 ? cmd[2] : "";
                break;
            case "down":
            case "drag":
            case "up":
                Pointer(cmd[0], new PointerEventData { position = new Vector2(Num(cmd[1]), Num(cmd[2])) });
                break;
            case "wait":
                for (int i = (int)Math.Round(Num(cmd[1]) * 60); i > 1; i--) Frame();
                break;
            default:
                Console.WriteLine("unknown command " + cmd[0]);
                return;
        }
        Frame();
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static IEnumerable<T> Active<T>(string name) where T : Behaviour
    {
        return Engine.ActiveObjects().Where(go => go.name == name).Select(go => go.GetComponent<T>()).Where(c => c != null && c.enabled);
    }

    /// <summary>
    /// The pointer reaches the handlers drawn above the topmost full-screen panel, if any, as a
    /// full-screen Image catches it in Unity.
    /// </summary>
    static void Pointer(string kind, PointerEventData data)
    {
        List<GameObject> drawn = Engine.ActiveObjects().ToList();
        int top = drawn.FindLastIndex(go => go.GetComponent<Image>() != null && go.transform is RectTransform rect
            && rect.sizeDelta.x >= Screen.width && rect.sizeDelta.y >= Screen.height);
        foreach (MonoBehaviour mb in drawn.Skip(Math.Max(top, 0)).SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(c => c.enabled).ToArray())
        {
            if (kind == "down" && mb is IPointerDownHandler down) down.OnPointerDown(data);
            if (kind == "drag" && !dragging && mb is IBeginDragHandler begin) begin.OnBeginDrag(new PointerEventData { position = pressed });
            if (kind == "drag" && mb is IDragHandler drag) drag.OnDrag(data);
            if (kind == "up" && mb is IPointerUpHandler up) up.OnPointerUp(data);
            if (kind == "up" && dragging && mb is IEndDragHandler end) end.OnEndDrag(data);
        }
        if (kind == "down") pressed = data.position;
        dragging = kind == "drag";
    }

    static void Show()
    {
        foreach (GameObject go in Engine.ActiveObjects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) Console.WriteLine(Path(go) + " = " + text.text.Replace("\n", "\\n"));
            InputField input = go.GetComponent<InputField>();
            if (input != null && input.enabled) Console.WriteLine(Path(go) + " = " + input.text);
            Image image = go.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite) Console.WriteLine(Path(go) + " <" + image.sprite.name + ">");
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled) Console.WriteLine("[" + go.name + "]");
        }
        Console.WriteLine();
    }

    static string Path(GameObject go)
    {
        Transform parent = go.transform.parent;
        return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
    }
}
