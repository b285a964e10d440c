// The start: the host's part of the game. It loads the splash (or the scene named as its argument),
// runs the frames, and takes the player's actions from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Scenes.deletePref = args.Contains("--delete-pref");
        Host.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash");

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        // The game runs in real time while it waits for the player.
        for (bool started = false; !Host.quit && !lines.IsCompleted; started = true)
        {
            try
            {
                if (started && lines.TryTake(out string line, 33)) Act(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                // The second frame starts a scene that the first one loaded, before the next action.
                Host.Frame();
                Host.Frame();
            }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => Host.Find(name) ?? throw new ArgumentException("there is no " + name);

    static void Act(string[] w)
    {
        switch (w.FirstOrDefault())
        {
            case "click": Click(Find(w[1])); break;
            case "activate": Find(w[1]).SetActive(true); break;
            case "key": Host.HoldKey(Enum.Parse<KeyCode>(w[1], true), w.Length > 2 ? int.Parse(w[2]) : 1); break;
            case "mouse": Host.Click(F(w[1]), F(w[2])); break;
            case "enter":
            case "exit": Host.Trigger(Find(w[1]), Find(w[2]), w[0] == "enter"); break;
            case "move": Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
            case "wait": Host.Run(F(w[1])); break;
            case "show": Show(); break;
            case null: break;
            default: Console.WriteLine("actions: click, activate, key, mouse, enter, exit, move, wait, show"); break;
        }
    }

    // A tap reaches an object that is shown and not covered by a button of its own.
    public static void Click(GameObject go)
    {
        Transform t = go.transform;
        if (!go.activeInHierarchy)
            Console.WriteLine(go.name + " is not shown");
        else if (Enumerable.Range(0, t.childCount).Any(i => t.GetChild(i).gameObject.activeSelf && Scenes.buttons.ContainsKey(t.GetChild(i).gameObject.name)))
            Console.WriteLine(go.name + " is covered");
        else if (go.GetComponent<IPointerClickHandler>() != null)
            go.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
        else if (Scenes.buttons.TryGetValue(go.name, out Action onClick))
            onClick();
        else
            Console.WriteLine(go.name + " is not a button");
    }

    static void Show()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string line = "  " + t.gameObject.name;
            if (t.GetComponent<Text>() != null) line += " \"" + t.GetComponent<Text>().text + "\"";
            if (t.GetComponent<Image>() != null) line += " fill " + t.GetComponent<Image>().fillAmount.ToString("0.##");
            if (t.GetComponent<Renderer>() != null) line += " outline " + t.GetComponent<Renderer>().material.GetFloat("_Outline").ToString("0.###");
            if (t.position.magnitude > 0) line += " at " + t.position;
            if (t.localEulerAngles.magnitude > 0) line += " turned " + t.localEulerAngles;
            if ((t.localScale - Vector3.one).magnitude > 0) line += " scaled " + t.localScale;
            Console.WriteLine(line);
        }
    }
}
