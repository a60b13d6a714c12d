// Stand-in for the Unity player (the host program, not rebuilt): it makes the start scene's
// object that holds DataManager, the analytics component and UiManager, runs frames on game time,
// and takes typed input lines in place of a finger on the screen:
//   click <path>            a Button's click, or a pointer handler's down, up and click
//   type <path> <text>      an InputField's text
//   toggle <path>           flips a Toggle
//   slide <path> <value>    a Slider's value
//   touch <x> <y> [<x2> <y2> [<seconds>]]   a tap, or a finger swiped across the screen
//   touch joystick <dx> <dy> <seconds>      the on-screen stick held that way, then let go
//   wait <seconds>          runs frames
//   show [<path>]           prints the active hierarchy under the path
//   send <path> <method>    SendMessage, for what the editor or missing outside code would call
//   quit
// Paths are GameObject.Find paths; a segment Name[n] is the nth active child of that name (from 1),
// for clones that share a name. A path or text with spaces is written in double quotes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class UnityPlayer
{
    public static bool Quit;

    /// <summary>A fresh player with the start scene loaded and its first frame run.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Quit = false;
        GameObject start = new GameObject("GameManager");
        start.AddComponent<DataManager>();
        start.AddComponent<TDGADemoScript>();
        start.AddComponent<UiManager>();
        Engine.Frame();
    }

    /// <summary>Runs one typed line and answers what it printed.</summary>
    public static string Run(string line)
    {
        var output = new StringBuilder();
        Action<string> before = Engine.Output;
        Engine.Output = s => { output.AppendLine(s); before?.Invoke(s); };
        try { Execute(Split(line)); }
        finally { Engine.Output = before; }
        return output.ToString();
    }

    static void Execute(List<string> words)
    {
        if (words.Count == 0 || words[0].StartsWith("#")) return;
        string verb = words[0];
        string path = words.Count > 1 ? words[1] : null;
        switch (verb)
        {
            case "wait":
                Engine.Run(float.Parse(path, CultureInfo.InvariantCulture));
                return;
            case "show":
                Show(path);
                return;
            case "quit":
                Quit = true;
                return;
            case "touch":
                if (path == "joystick")
                {
                    Stick(new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)), float.Parse(words[4], CultureInfo.InvariantCulture));
                    return;
                }
                Touch(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray());
                return;
        }
        GameObject go = path == null ? null : Find(path);
        if (go == null) { Engine.Print("No active object " + path); return; }
        string arg = words.Count > 2 ? words[2] : "";
        switch (verb)
        {
            case "click": Click(go); break;
            case "type":
                InputField field = go.GetComponent<InputField>();
                field.text = arg;
                field.onEndEdit.Invoke(arg);
                break;
            case "toggle":
                Toggle toggle = go.GetComponent<Toggle>();
                toggle.isOn = !toggle.isOn;
                break;
            case "slide":
                go.GetComponent<Slider>().value = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "send":
                go.SendMessage(arg, SendMessageOptions.DontRequireReceiver);
                break;
            default:
                Engine.Print("Unknown command " + verb);
                return;
        }
        Engine.Frame();
    }

    /// <summary>GameObject.Find, where from the first segment Name[n] on, each segment is the nth
    /// active child of that name (n from 1, default 1).</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        int k = Array.FindIndex(parts, p => p.EndsWith("]"));
        if (k < 0) return GameObject.Find(path);
        GameObject at = k == 0 ? null : GameObject.Find(string.Join("/", parts.Take(k)));
        if (k > 0 && at == null) return null;
        foreach (string part in parts.Skip(k))
        {
            int open = part.IndexOf('[');
            string name = open < 0 ? part : part.Substring(0, open);
            int n = open < 0 ? 1 : int.Parse(part.Substring(open + 1, part.Length - open - 2));
            IEnumerable<GameObject> under = at == null ? Engine.Roots() : at.transform.children.Select(c => c.gameObject);
            at = under.Where(g => g.name == name && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
            if (at == null) return null;
        }
        return at;
    }

    static void Click(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            if (button.interactable && button.enabled) button.onClick.Invoke();
            return;
        }
        var data = new PointerEventData(null) { pointerPress = go };
        foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
    }

    /// <summary>A finger down at (x, y), moved to (x2, y2) over the seconds, then lifted.</summary>
    static void Touch(float[] p)
    {
        Vector2 from = new Vector2(p[0], p[1]);
        Vector2 to = p.Length >= 4 ? new Vector2(p[2], p[3]) : from;
        int frames = Mathf.Max(2, Mathf.RoundToInt((p.Length >= 5 ? p[4] : 0.2f) / Engine.Step));
        Vector2 last = from;
        for (int i = 0; i <= frames; i++)
        {
            Vector2 at = from + (to - from) * ((float)i / frames);
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : at == last ? TouchPhase.Stationary : TouchPhase.Moved;
            Input.current.Clear();
            Input.current.Add(new UnityEngine.Touch { position = at, deltaPosition = at - last, phase = phase, tapCount = 1 });
            Input.mouse = phase != TouchPhase.Ended;
            Input.mousePos = at;
            last = at;
            Engine.Frame();
        }
        Input.Reset();
    }

    /// <summary>A finger on the joystick: it reports the direction each frame it is held, then zero.</summary>
    static void Stick(Vector2 direction, float seconds)
    {
        Joystick stick = UnityEngine.Object.FindObjectOfType<Joystick>();
        if (stick == null) { Engine.Print("No active joystick"); return; }
        for (int i = Mathf.Max(1, Mathf.RoundToInt(seconds / Engine.Step)); i > 0; i--)
        {
            stick.Move(direction);
            Engine.Frame();
        }
        stick.Move(Vector2.zero);
        Engine.Frame();
    }

    /// <summary>Prints the active objects under the path: names, texts, and world positions.</summary>
    static void Show(string path)
    {
        IEnumerable<GameObject> tops;
        if (path == null) tops = Engine.Roots().Where(g => g.activeInHierarchy);
        else
        {
            GameObject go = Find(path);
            if (go == null) { Engine.Print("No active object " + path); return; }
            tops = new[] { go };
        }
        var sb = new StringBuilder();
        foreach (GameObject go in tops) Describe(go.transform, 0, sb);
        Engine.Print(sb.ToString().TrimEnd('\n'));
    }
    static void Describe(Transform t, int depth, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        sb.Append(' ', depth * 2).Append(go.name);
        Text text = go.GetComponent<Text>();
        InputField input = go.GetComponent<InputField>();
        Slider slider = go.GetComponent<Slider>();
        Toggle toggle = go.GetComponent<Toggle>();
        if (text != null && text.text != "") sb.Append(" \"").Append(text.text).Append('"');
        if (input != null) sb.Append(" [").Append(input.text).Append(']');
        if (slider != null) sb.Append(" =").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture));
        if (go.GetComponent<Light>() is Light light) sb.Append(" =").Append(light.intensity.ToString("0.##", CultureInfo.InvariantCulture));
        if (toggle != null) sb.Append(toggle.isOn ? " (on)" : " (off)");
        if (go.GetComponentInParent<Canvas>() == null) sb.Append(" @").Append(t.position);
        sb.Append('\n');
        foreach (Transform c in t.children)
            if (c.gameObject.activeSelf) Describe(c, depth + 1, sb);
    }

    static List<string> Split(string line)
    {
        var words = new List<string>();
        var sb = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line.Trim())
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (ch == ' ' && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; }
            else { sb.Append(ch); any = true; }
        }
        if (any) words.Add(sb.ToString());
        // The last word of type/slide/send runs to the end of the line, spaces included.
        if (words.Count > 3 && (words[0] == "type"))
            words = new List<string> { words[0], words[1], string.Join(" ", words.Skip(2)) };
        return words;
    }
}
