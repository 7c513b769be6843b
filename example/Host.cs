// The host, in the engine's place: loads scenes through the builders in Scenes, runs the frames and
// takes the typed commands (click, type, key, wait, show, scene, pause). Tests call the same functions.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
    /// <summary>Every line printed since the last Start.</summary>
    public static readonly List<string> Lines = new List<string>();
    public static bool Echo;

    /// <summary>Starts the game afresh in that scene, with nothing saved.</summary>
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Lines.Clear();
        PlayerLoop.Output = Print;
        PlayerLoop.SceneBuilder = Scenes.Builder;
        PlayerLoop.BuildScenes = Scenes.BuildList;
        Run("scene " + scene);
    }

    /// <summary>Runs one command; every command ends with one frame.</summary>
    public static void Run(string command)
    {
        string[] words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Click(arg);
                break;
            case "type":
                for (int i = 0; i < arg.Length; i++)
                {
                    if (i > 0)
                    {
                        Frame();
                    }
                    Click(arg[i].ToString());
                }
                break;
            case "key":
                PlayerLoop.PressKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "wait":
                for (int i = 1; i < Math.Round(float.Parse(arg) / Time.deltaTime); i++)
                {
                    Frame();
                }
                break;
            case "show":
                Show();
                break;
            case "scene":
                PlayerLoop.Load(arg);
                break;
            case "pause":
                PlayerLoop.Broadcast("OnApplicationPause", true);
                PlayerLoop.Broadcast("OnApplicationPause", false);
                break;
            case "":
                return;
            default:
                Print("host: unknown command " + words[0]);
                return;
        }
        Frame();
    }

    /// <summary>One frame; when it loads a scene, that scene's first frame too.</summary>
    private static void Frame()
    {
        int loads = PlayerLoop.LoadCount;
        PlayerLoop.Frame();
        if (PlayerLoop.LoadCount != loads)
        {
            Frame();
        }
    }

    private static void Print(string line)
    {
        Lines.Add(line);
        if (Echo)
        {
            Console.WriteLine(line);
        }
    }

    /// <summary>The first active object NAME, or NAME under its parent PARENT for "PARENT/NAME".</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        return PlayerLoop.Active().Find(o => Matches(o.transform, names, names.Length - 1));
    }

    private static bool Matches(Transform t, string[] names, int last)
    {
        return t != null && t.name == names[last] && (last == 0 || Matches(t.parent, names, last - 1));
    }

    /// <summary>A tap: the enabled button, the UI item, the pointer click handlers, then OnTouchBegan.</summary>
    private static void Click(string path)
    {
        GameObject target = Find(path);
        if (target == null)
        {
            Print("host: no active object " + path);
            return;
        }
        tk2dButton button = target.GetComponent<tk2dButton>();
        if (button != null)
        {
            button.SimulateClick();
        }
        tk2dUIItem item = target.GetComponent<tk2dUIItem>();
        if (item != null)
        {
            item.SimulateClick();
        }
        foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
        {
            PlayerLoop.Guard(() => handler.OnPointerClick(new PointerEventData { clickTime = Time.time }));
        }
        target.SendMessage("OnTouchBegan", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>One line for each active text mesh, sprite and text input, in hierarchy order.</summary>
    private static void Show()
    {
        foreach (GameObject o in PlayerLoop.Active())
        {
            foreach (MonoBehaviour c in o.GetComponents<MonoBehaviour>())
            {
                if (c is tk2dTextMesh mesh)
                {
                    Print(o.name + ": \"" + mesh.text.Substring(0, Math.Min(mesh.text.Length, mesh.maxChars)) + "\"");
                }
                if (c is tk2dSprite sprite)
                {
                    Print(o.name + ": [" + sprite.spriteName + "]");
                }
                if (c is tk2dUITextInput input)
                {
                    Print(o.name + ": input \"" + input.Text + "\"");
                }
            }
        }
    }
}
