/*
 * Drives the game headlessly from standard input. It loads the scene, attaches a GameLoader, then
 * reads one command per line until input ends and dispatches each through run. Each line splits
 * into a command word and the rest; run parses the rest for that command, and find turns an object
 * path into a scene object or throws. An exception from any command is printed as an error and the
 * loop carries on, so one bad line does not end the session. The print command walks the active UI
 * trees depth first and shows each node's label, sprite, slider or input value via shows.
 */
using System;
using AssemblyCSharp;
using UnityEngine;

class Program
{
    static void Main()
    {
        Application.LoadLevel("test");
        new GameObject("GameLoader").AddComponent<GameLoader>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A split limit of 2 keeps everything after the first space whole, so "type chat hello
            // world" gives command "type" and rest "chat hello world".
            string[] words = line.Trim().Split(' ', 2);
            try
            {
                run(words[0], words.Length > 1 ? words[1] : "");
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void run(string command, string rest)
    {
        switch (command)
        {
            case "tick":
                // An empty argument means one frame, and "tick 5" runs five. A non-numeric
                // argument throws, and Main reports it.
                int frames = rest == "" ? 1 : int.Parse(rest);
                for (int i = 0; i < frames; i++)
                    PlayerLoop.RunFrame();
                break;
            case "click":
                find(rest).SendMessage("OnClick");
                break;
            case "type":
                string[] input = rest.Split(' ', 2);
                find(input[0]).GetComponent<UIInput>().Insert(input.Length > 1 ? input[1] : "");
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            case "send":
                // Limit 3 gives the path, the message name, and all remaining text as one string
                // argument, or an empty string when there is none.
                string[] message = rest.Split(' ', 3);
                find(message[0]).SendMessage(message[1], message.Length > 2 ? message[2] : "");
                break;
            case "open":
                // Tries the name as given, then inside the AssemblyCSharp namespace, so "open
                // MyAlert" and "open AssemblyCSharp.MyAlert" both resolve.
                Type type = typeof(GameLoader).Assembly.GetType(rest) ?? typeof(GameLoader).Assembly.GetType("AssemblyCSharp." + rest);
                if (type == null)
                    throw new ArgumentException("no type " + rest);
                GameObject go = new GameObject(rest);
                // The parent is set before AddComponent, so the component's Awake already runs
                // inside the UIRoot tree.
                go.transform.parent = GameObject.Find("UIRoot").transform;
                go.AddComponent(type);
                break;
            case "scroll":
                string[] scroll = rest.Split(' ');
                // Needs a path and a float, such as "scroll list 20"; without the number the index
                // throws, and Main reports it.
                find(scroll[0]).SendMessage("OnScroll", float.Parse(scroll[1]));
                break;
            case "push":
                GameServer.push(rest);
                break;
            case "print":
                // Roots that are not in the scene are skipped without a message.
                foreach (string root in new string[] { "map", "Thing", "mainUI", "UIRoot" })
                    if (GameObject.Find(root) != null)
                        print(GameObject.Find(root).transform, root);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    static GameObject find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
            throw new ArgumentException("no object at " + path);
        return go;
    }

    static void print(Transform t, string path)
    {
        // Returning before the loop hides an inactive node's whole subtree, not just the node.
        if (!t.gameObject.activeSelf)
            return;
        Console.WriteLine(path + shows(t.gameObject));
        for (int i = 0; i < t.childCount; i++)
            print(t.GetChild(i), path + "/" + t.GetChild(i).name);
    }

    static string shows(GameObject go)
    {
        // Only the first matching component is shown, checked in the order label, sprite, slider,
        // input. Newlines in label text are escaped so each node stays on one output line.
        if (go.GetComponent<UILabel>() != null)
            return " \"" + go.GetComponent<UILabel>().text.Replace("\n", "\\n") + "\"";
        if (go.GetComponent<UISprite>() != null)
            return " [" + go.GetComponent<UISprite>().spriteName + "]";
        if (go.GetComponent<UISlider>() != null)
            return " = " + go.GetComponent<UISlider>().value;
        if (go.GetComponent<UIInput>() != null)
            return " > " + go.GetComponent<UIInput>().value;
        return "";
    }
}
