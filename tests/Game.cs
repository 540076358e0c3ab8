// Test helpers: a clean boot of the real scenes from a given save, and the player's typed lines.
using System;
using System.Collections.Generic;
using System.IO;
using BO.Global;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
    // Boots from a save holding the given keys; unless they say otherwise, the tutorial is done and
    // today's daily bonus is claimed, so no popup or prompt is open.
    public static void Boot(params (string key, object value)[] save) {
        Player.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("bTutoCompleted", 1);
        PlayerPrefs.SetString("DailyDay", DateTime.Now.ToString("yyyyMMdd"));
        foreach ((string key, object value) in save) {
            if (value is int i) {
                PlayerPrefs.SetInt(key, i);
            } else {
                PlayerPrefs.SetString(key, value.ToString());
            }
        }
        Scenes.Boot();
        Player.Run(1f);
    }

    // A typed line, as in the player: "tap Workout0Up TouchUpgrade", "wait 2".
    public static void Do(params string[] lines) {
        foreach (string line in lines) {
            Program.Command(line);
        }
    }

    // Typed lines as Do runs them, returning what they printed.
    public static string Printed(params string[] lines) {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            Do(lines);
        } finally {
            Console.SetOut(stdout);
        }
        return output.ToString();
    }

    public static bool Active(string name) {
        return GameObject.Find(name) != null;
    }

    public static string Text(string name) {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    // The name of the popup that is open now, or null.
    public static string OpenPopup() {
        foreach (string name in DEFINE.POPUP_NAME) {
            if (Active(name)) {
                return name;
            }
        }
        return null;
    }
}
