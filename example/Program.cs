// The console player: boots the scenes, runs frames and turns typed lines into taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Prj.Slide;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        Scenes.Boot();
        Player.Run(1f);
        Console.WriteLine("commands: tap <object> <method> [arg] | wait <seconds> | show [object] | # comment");
        string line;
        while (!Player.bQuit && (line = Console.ReadLine()) != null) {
            try {
                Command(line);
            } catch (Exception e) {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    // Runs one typed line.
    public static void Command(string line) {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) {
            return;
        }
        if (w[0] == "tap" && w.Length >= 3) {
            Tap(w[1], w[2], w.Skip(3).ToArray());
        } else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) {
            Player.Run(s);
        } else if (w[0] == "show") {
            Show(string.Join(" ", w.Skip(1)));
        } else {
            Console.WriteLine("unknown: " + line);
        }
    }

    // Like a finger on a button: the first public method of that name the args fit, on the object or a parent.
    static void Tap(string name, string method, string[] args) {
        GameObject go = GameObject.Find(name);
        if (go == null) {
            Console.WriteLine("tap: no active object " + name);
            return;
        }
        // A workout's greyed-out and max marks stand in place of its level-up button and have no handler.
        SldObjectWorkout row = go.transform.parent?.GetComponent<SldObjectWorkout>();
        if (row != null && (go == row.gDisBtn || go == row.gMaxBtn)) {
            Console.WriteLine("tap: " + name + " is a mark that takes no tap");
            return;
        }
        for (Transform t = go.transform; t != null; t = t.parent) {
            foreach (Component c in t.gameObject.GetComponents<Component>()) {
                IEnumerable<MethodInfo> ms = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .Where(m => m.Name == method && !m.IsGenericMethodDefinition)
                    .OrderBy(m => m.GetParameters().Length);
                foreach (MethodInfo m in ms) {
                    object[] values = Fit(m.GetParameters(), args);
                    if (values == null) {
                        continue;
                    }
                    try {
                        m.Invoke(c, values);
                    } catch (TargetInvocationException e) {
                        Console.WriteLine("tap: " + e.InnerException.Message);
                    }
                    Player.Run(0.5f);
                    return;
                }
            }
        }
        Console.WriteLine("tap: no method " + method + " on " + name);
    }

    // The call's values when the args fit the parameters (missing ones optional), else null.
    static object[] Fit(ParameterInfo[] ps, string[] args) {
        if (args.Length > ps.Length) {
            return null;
        }
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++) {
            values[i] = i < args.Length ? Parse(args[i], ps[i].ParameterType) : ps[i].IsOptional ? ps[i].DefaultValue : null;
            if (values[i] == null) {
                return null;
            }
        }
        return values;
    }

    // An int, or the name of a value of an enum type; null when it does not fit.
    static object Parse(string s, Type type) {
        if (type == typeof(int)) {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? (object)i : null;
        }
        if (type.IsEnum && Enum.GetNames(type).Contains(s)) {
            return Enum.Parse(type, s);
        }
        return null;
    }

    // Prints the active objects under one object, or under every root when none is named.
    static void Show(string name) {
        if (name.Length == 0) {
            foreach (GameObject root in Roots()) {
                Print(root.transform, 0);
            }
            return;
        }
        GameObject go = GameObject.Find(name);
        if (go == null) {
            Console.WriteLine("show: no active object " + name);
            return;
        }
        Print(go.transform, 0);
    }

    static void Print(Transform t, int depth) {
        if (!t.gameObject.activeSelf) {
            return;
        }
        Text text = t.GetComponent<Text>();
        Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + (text != null ? ": " + text.text : ""));
        foreach (Transform c in Children(t)) {
            Print(c, depth + 1);
        }
    }

    // Children and roots from the player's list of live objects, in creation order.
    static IEnumerable<Transform> Children(Transform t) {
        return Player.objects.Where(o => o.transform.parent == t).Select(o => o.transform).ToList();
    }

    // Scene roots; the stand-ins' hidden updaters ([DOTween], [MEC]) are left out.
    static IEnumerable<GameObject> Roots() {
        return Player.objects.Where(o => o.transform.parent == null && !o.name.StartsWith("[")).ToList();
    }
}
