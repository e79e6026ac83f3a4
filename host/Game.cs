/*
 * Runs typed commands against the in-process engine. Setup must run first: it registers the three
 * scene builders, sets the prefs file, seeds Random and clears both quit flags. Command splits a
 * line into words and acts on the first one. Input commands call Engine.Click, PressKey or Tap and
 * then run one frame, while wait runs the engine for the given time; the reply then gets every
 * engine error raised during the command and a note if the scene changed. Objects are found by
 * slash paths through Resolve and Collect, and show prints an indented tree through Tree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The in-process driver that the console start and the tests share: registers the scenes and the
/// billing stand-in, and runs typed commands (click, key, tap, wait, show, scene, quit).
/// </summary>
public static class Game
{
    /// <summary>Set by the `quit` command.</summary>
    public static bool Ended;

    /// <summary>Registers the scenes, points the prefs file, seeds Random and sets the billing stand-in.</summary>
    public static void Setup(string prefsFile = null, int seed = 0)
    {
        // Each scene name is paired with a method that builds that scene's objects in code; the
        // scene command reports these names through Engine.SceneName.
        Engine.AddScene("Menu", MenuScene.Build);
        Engine.AddScene("GamePlay", GamePlayScene.Build);
        Engine.AddScene("Test", TestScene.Build);
        // With no file given, PlayerPrefs.FilePath keeps whatever value it already had.
        if (prefsFile != null)
        {
            PlayerPrefs.FilePath = prefsFile;
        }
        // A fixed seed, 0 by default, makes Random give the same draws on every run, so the same
        // command sequence gives the same result.
        UnityEngine.Random.InitState(seed);
        BridgePaymentWinphone.payment = new BillingStandIn();
        // Both quit flags are cleared so that a second Setup in the same process starts from a
        // clean state.
        Engine.QuitRequested = false;
        Ended = false;
    }

    /// <summary>Runs one typed command and returns what it printed.</summary>
    public static string Command(string line)
    {
        // A null line counts as empty, and runs of spaces or tabs count as one gap, so "click
        // Play" gives two words.
        string[] w = (line ?? "").Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return "";
        }
        // The words after the command are joined again with single spaces, so "click Main Camera"
        // gives the path "Main Camera".
        string arg = w.Length > 1 ? string.Join(" ", w, 1, w.Length - 1) : null;
        // The scene name and error count are saved before acting, so the checks at the end report
        // only what this command caused.
        string scene = Engine.SceneName;
        int errors = Engine.Errors.Count;
        string result;
        switch (w[0])
        {
            case "click":
                {
                    string error;
                    GameObject go = Resolve(arg, out error);
                    if (go == null)
                    {
                        // An unresolved path returns before any frame runs, so nothing changes in
                        // the game.
                        return error;
                    }
                    Engine.Click(go);
                    Engine.Frame();
                    result = "clicked " + arg;
                    break;
                }
            case "key":
                // Only the escape key is accepted, in any letter case.
                if (arg == null || !arg.Equals("escape", StringComparison.OrdinalIgnoreCase))
                {
                    return "unknown key '" + arg + "' (only: key escape)";
                }
                Engine.PressKey(KeyCode.Escape);
                Engine.Frame();
                result = "pressed escape";
                break;
            case "tap":
                {
                    float x, y;
                    // There must be exactly three words, so "tap 10 20 30" is rejected as well.
                    if (w.Length != 3 || !Number(w[1], out x) || !Number(w[2], out y))
                    {
                        return "bad numbers: tap X Y (screen pixels, 1280x800)";
                    }
                    Engine.Tap(new Vector3(x, y, 0));
                    Engine.Frame();
                    result = "tapped " + w[1] + " " + w[2];
                    break;
                }
            case "wait":
                {
                    float s;
                    // A negative time is rejected but zero is allowed. Unlike the input commands,
                    // no extra Frame follows Engine.Run.
                    if (w.Length != 2 || !Number(w[1], out s) || s < 0)
                    {
                        return "bad number: wait SECONDS";
                    }
                    Engine.Run(s);
                    result = "waited " + w[1] + " s";
                    break;
                }
            case "show":
                {
                    var sb = new StringBuilder();
                    // With no path, the tree of each active root is printed; inactive roots and
                    // inactive children are left out.
                    if (arg == null)
                    {
                        foreach (GameObject root in Engine.Roots())
                        {
                            if (root.activeSelf)
                            {
                                Tree(root, 0, sb);
                            }
                        }
                    }
                    else
                    {
                        string error;
                        GameObject go = Resolve(arg, out error);
                        if (go == null)
                        {
                            return error;
                        }
                        Tree(go, 0, sb);
                    }
                    // show, scene and quit return here, so their replies never carry error or
                    // scene-change notes.
                    return sb.ToString().TrimEnd('\n');
                }
            case "scene":
                return Engine.SceneName;
            case "quit":
                Ended = true;
                return "bye";
            default:
                return "unknown command '" + w[0] + "' (click PATH, key escape, tap X Y, wait SECONDS, show [PATH], scene, quit)";
        }
        // Only errors added after the saved count are reported. For example, a count of 2 before
        // and 4 after reports errors 2 and 3, in order.
        for (int i = errors; i < Engine.Errors.Count; i++)
        {
            result += "\nerror: " + Describe(Engine.Errors[i]);
        }
        if (Engine.SceneName != scene)
        {
            result += "\nscene is now " + Engine.SceneName;
        }
        return result;
    }

    /// <summary>The active object at PATH, or null.</summary>
    public static GameObject Find(string path)
    {
        string error;
        return Resolve(path, out error);
    }

    /// <summary>
    /// PATH is '/'-separated names: the first is an active root of that name or else the one active
    /// object of that name; each next one an active child of that name.
    /// </summary>
    static GameObject Resolve(string path, out string error)
    {
        // The first name matches active roots, or else any active object found by a depth-first
        // search. Each later name narrows the result to active direct children. For "Slots/Slot0",
        // Slots is not a root, so Collect finds it deeper in the tree, and then its child Slot0 is
        // taken.
        error = null;
        if (string.IsNullOrWhiteSpace(path))
        {
            error = "no object named: give a PATH";
            return null;
        }
        string[] names = path.Trim().Split('/');
        var found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots())
        {
            if (root.activeSelf && root.name == names[0])
            {
                found.Add(root);
            }
        }
        if (found.Count == 0)
        {
            foreach (GameObject root in Engine.Roots())
            {
                if (root.activeSelf)
                {
                    Collect(root.transform, names[0], found);
                }
            }
        }
        // Narrowing stops as soon as a step gives zero or several matches, and the error reports
        // the count from that step.
        for (int i = 1; i < names.Length && found.Count == 1; i++)
        {
            Transform t = found[0].transform;
            found.Clear();
            for (int c = 0; c < t.childCount; c++)
            {
                GameObject child = t.GetChild(c).gameObject;
                if (child.activeSelf && child.name == names[i])
                {
                    found.Add(child);
                }
            }
        }
        if (found.Count == 1)
        {
            return found[0];
        }
        error = found.Count == 0 ? "no active object at '" + path + "'" : "'" + path + "' names " + found.Count + " active objects; give a longer path";
        return null;
    }

    /// <summary>
    /// Collects matches in pre-order, checking the node itself. It goes down only into active
    /// children, and the caller passes only active roots.
    /// </summary>
    static void Collect(Transform t, string name, List<GameObject> found)
    {
        if (t.gameObject.name == name)
        {
            found.Add(t.gameObject);
        }
        for (int c = 0; c < t.childCount; c++)
        {
            if (t.GetChild(c).gameObject.activeSelf)
            {
                Collect(t.GetChild(c), name, found);
            }
        }
    }

    /// <summary>One line per active object: name, world position and z-rotation when not 0, label text, sprite, animator state.</summary>
    static void Tree(GameObject go, int depth, StringBuilder sb)
    {
        // Each level of depth adds two spaces of indent.
        sb.Append(' ', depth * 2).Append(go.name);
        Vector3 p = go.transform.position;
        // A position within 0.005 of the origin on both axes is left out.
        if (Math.Abs(p.x) > 0.005f || Math.Abs(p.y) > 0.005f)
        {
            sb.Append(" @").Append(Num(p.x)).Append(',').Append(Num(p.y));
        }
        float z = go.transform.eulerAngles.z;
        // eulerAngles.z lies in [0, 360), so a value near 360 is also close to 0. For example,
        // 359.98 prints nothing.
        if (Math.Abs(z) > 0.05f && Math.Abs(z - 360) > 0.05f)
        {
            sb.Append(" rot ").Append(Num(z));
        }
        EvmeTo.LabelGui label = go.GetComponent<EvmeTo.LabelGui>();
        BaPK.LabelGui label2 = go.GetComponent<BaPK.LabelGui>();
        UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
        if (label != null)
        {
            sb.Append(" \"").Append(label.shown).Append('"');
        }
        if (label2 != null)
        {
            sb.Append(" \"").Append(label2.shown).Append('"');
        }
        if (text != null)
        {
            sb.Append(" \"").Append(text.text).Append('"');
        }
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        if (sr != null && sr.sprite != null)
        {
            string name = sr.sprite.name;
            // The seven-character "Images/" prefix is removed from sprite names, and a disabled
            // renderer is marked "off".
            sb.Append(" [").Append(name.StartsWith("Images/") ? name.Substring(7) : name).Append(sr.enabled ? "]" : ", off]");
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null && animator.state != null)
        {
            sb.Append(" <").Append(animator.state).Append('>');
        }
        sb.Append('\n');
        for (int c = 0; c < go.transform.childCount; c++)
        {
            GameObject child = go.transform.GetChild(c).gameObject;
            if (child.activeSelf)
            {
                Tree(child, depth + 1, sb);
            }
        }
    }

    static bool Number(string s, out float value)
    {
        // The invariant culture makes "0.5" parse the same in any locale. TryParse accepts "NaN"
        // and "Infinity", so these are rejected separately.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && !float.IsNaN(value) && !float.IsInfinity(value);
    }

    static string Num(float f)
    {
        // The float is widened to double and rounded to two places. For example, 9.28f is
        // 9.2799997… as a double and prints as 9.28.
        return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture);
    }

    static string Describe(Exception e)
    {
        while (e.InnerException != null)
        {
            e = e.InnerException;
        }
        string at = "";
        if (e.StackTrace != null)
        {
            string first = e.StackTrace.Split('\n')[0].Trim();
            int cut = first.IndexOf(" in ", StringComparison.Ordinal);
            at = " (" + (cut > 0 ? first.Substring(0, cut) : first) + ")";
        }
        return e.GetType().Name + ": " + e.Message + at;
    }
}
