// The host's typed commands: each line is one tap of the player (see README).
//   tap Class.method [arg]   calls that public method of the scene's component (a Button's OnClick entry)
//   click path[#n]           clicks the Button (or flips the Toggle) at that hierarchy path (#n: the n-th such row)
//   type path text           types text into the InputField at that path
//   wait seconds             lets the game run
//   screen                   prints every active Text of the loaded scene with its path
//   quit                     ends the game (OnApplicationQuit, so the game saves)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Runs one command line; what it prints goes to the writer. Returns false on quit.</summary>
    public static bool Run(string line, TextWriter output)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] parts = line.Split(new[] { ' ' }, 2);
        string rest = parts.Length > 1 ? parts[1].Trim() : "";
        try
        {
            switch (parts[0])
            {
                case "tap": Tap(rest); break;
                case "click": Click(rest); break;
                case "type":
                    {
                        string[] p = rest.Split(new[] { ' ' }, 2);
                        InputField f = Find(p[0]).GetComponent<InputField>() ?? throw new ArgumentException("no InputField at " + p[0]);
                        f.Type(p.Length > 1 ? p[1] : "");
                        break;
                    }
                case "wait": EngineLoop.RunFor(double.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "screen": output.Write(Screen()); break;
                case "quit": EngineLoop.Quit(); return false;
                default: output.WriteLine("unknown command: " + parts[0]); break;
            }
        }
        catch (Exception ex)
        {
            output.WriteLine("! " + (ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex).Message);
        }
        EngineLoop.Tick();
        return true;
    }

    static void Tap(string rest)
    {
        string[] p = rest.Split(new[] { ' ' }, 2);
        int dot = p[0].LastIndexOf('.');
        string cls = p[0].Substring(0, dot), method = p[0].Substring(dot + 1);
        Type type = typeof(C_Client).Assembly.GetType(cls) ?? throw new ArgumentException("no class " + cls);
        MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(x => x.Name == method && x.GetParameters().Count(a => !a.IsOptional) <= (p.Length > 1 ? 1 : 0) && x.GetParameters().Length >= (p.Length > 1 ? 1 : 0))
            ?? throw new ArgumentException("no public method " + p[0]);
        object target = null;
        if (!m.IsStatic)
            target = Resources.FindObjectsOfTypeAll(type).FirstOrDefault(o => o is Component c && c.gameObject.activeInHierarchy)
                ?? Resources.FindObjectsOfTypeAll(type).FirstOrDefault()
                ?? throw new ArgumentException("no " + cls + " in the scene");
        object[] args = m.GetParameters().Select((a, i) => i == 0 && p.Length > 1 ? Convert.ChangeType(p[1], a.ParameterType, CultureInfo.InvariantCulture) : a.DefaultValue).ToArray();
        m.Invoke(target, args);
    }

    static void Click(string path)
    {
        GameObject g = Find(path);
        if (!g.activeInHierarchy) throw new ArgumentException(path + " is not shown");
        // GetComponents: GetComponent on a placeholder would make the asked-for component (a Toggle would get a Button)
        if (g.GetComponents<Button>().FirstOrDefault() is Button b) b.OnPointerClick(null);
        else if (g.GetComponents<Toggle>().FirstOrDefault() is Toggle t) t.OnPointerClick(null);
        else throw new ArgumentException("nothing to click at " + path);
    }

    /// <summary>The object at a hierarchy path (the whole path, or its end), shown ones first; "path#n" is the n-th of
    /// same-named list rows in screen order.</summary>
    public static GameObject Find(string path)
    {
        int hash = path.LastIndexOf('#'), n = 1;
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n)) path = path.Substring(0, hash); else n = 1;
        var all = InHierarchyOrder().ToList();
        GameObject found = all.Where(g => PathOf(g) == path || PathOf(g).EndsWith("/" + path))
                              .OrderByDescending(g => g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
        return found ?? throw new ArgumentException("nothing at " + path);
    }

    public static string PathOf(GameObject g)
    {
        string p = g.name;
        for (Transform t = g.transform.parent; t != null; t = t.parent) p = t.gameObject.name + "/" + p;
        return p;
    }

    /// <summary>The scene's objects as a screen lists them: each parent, then its children in sibling order.</summary>
    static IEnumerable<GameObject> InHierarchyOrder()
    {
        var objs = EngineLoop.SceneObjects().ToList();
        var set = new HashSet<GameObject>(objs);
        IEnumerable<GameObject> Walk(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform)
                if (set.Contains(c.gameObject)) foreach (GameObject d in Walk(c.gameObject)) yield return d;
        }
        return objs.Where(g => g.transform.parent == null || !set.Contains(g.transform.parent.gameObject)).SelectMany(Walk);
    }

    /// <summary>What the screen shows: every active Text with its path and the labels OnGUI draws.</summary>
    public static string Screen()
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine("--- " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " ---");
        foreach (GameObject g in InHierarchyOrder())
        {
            if (!g.activeInHierarchy) continue;
            Text t = g.GetComponents<Text>().FirstOrDefault();
            if (t != null && t.enabled && !string.IsNullOrEmpty(t.text)) sb.AppendLine(PathOf(g) + ": " + t.text.Replace("\n", " / "));
            else if (g.GetComponents<Toggle>().FirstOrDefault() is Toggle tg) sb.AppendLine(PathOf(g) + (tg.isOn ? " [x]" : " [ ]"));   // its checkmark
            else if (g.name.EndsWith("(Clone)") && g.transform.parent != null && !g.transform.parent.name.EndsWith("(Clone)")
                     && g.GetComponents<Graphic>().Length > 0     // an object whose image was destroyed draws nothing
                     && !g.GetComponentsInChildren<Text>().Any(x => !string.IsNullOrEmpty(x.text)))
                sb.AppendLine(PathOf(g) + " [shown]");
        }
        foreach (string l in GUILayout.Labels) sb.AppendLine("(label) " + l);
        return sb.ToString();
    }
}
