// The start: does the engine's part of playing the game's scenes (loading them by name, feeding
// touches and keys, stepping frames) from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 1f / 30f;

    public static void Start(string scene, string prefsPath)
    {
        PlayerPrefs.Path = prefsPath;
        Engine.Reset();
        UnityEngine.Random.InitState(3);
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
        switch (w.Length == 0 ? "" : w[0])
        {
            case "tap": Touch(F(1), F(2), F(1), F(2)); break;
            case "swipe": Touch(F(1), F(2), F(3), F(4)); break;
            case "key": Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(FrameTime); break;
            case "press":
                GameObject go = GameObject.Find(string.Join(" ", w.Skip(1)));
                Button btn = go ? go.GetComponent<Button>() : null;
                if (btn) btn.Press(); else Debug.LogError("no button " + string.Join(" ", w.Skip(1)));
                Engine.Frame(FrameTime);
                break;
            case "wait": for (int i = (int)Math.Round(F(1) / FrameTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame(FrameTime); break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            case "": break;
            default: Debug.LogError("unknown command " + w[0]); break;
        }
    }

    static void Touch(float x1, float y1, float x2, float y2)
    {
        Engine.Touch(x1, y1, TouchPhase.Began);
        Engine.Frame(FrameTime);
        Engine.Touch(x2, y2, TouchPhase.Ended);
        Engine.Frame(FrameTime);
    }

    static void Show()
    {
        Engine.Write("scene " + Engine.SceneName);
        GameObject[] all = Engine.SceneObjects.ToArray();
        foreach (GameObject go in all)
        {
            Text txt = go.GetComponent<Text>();
            if (txt && txt.enabled) Engine.Write("text " + go.name + ": " + txt.text);
        }
        Engine.Write("objects " + string.Join(" ", all.GroupBy(go => go.name.Split(' ', '(', '[')[0])
            .Select(g => g.Key + "=" + g.Count())));
    }
}
