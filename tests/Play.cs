using UnityEngine;

/// <summary>Plays the game through the host, as the start command does.</summary>
public static class Play
{
    public static void Start(string scene, params string[] commands)
    {
        Host.Start(scene);
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>Runs the commands and tells whether any of them printed that line.</summary>
    public static bool Prints(string line, params string[] commands)
    {
        Host.Lines.Clear();
        Run(commands);
        return Host.Lines.Contains(line);
    }

    public static T Get<T>(string path)
    {
        GameObject o = Host.Find(path);
        return o == null ? default(T) : o.GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<tk2dTextMesh>(path).text;
    }

    public static bool Shown(string path)
    {
        return Host.Find(path) != null;
    }

    public static MonoBehaviour Manager()
    {
        return Host.Find("Main Camera").GetComponents<MonoBehaviour>()[0];
    }

    /// <summary>Starts a movie level as the level select screen leaves it.</summary>
    public static void Level(string movie, int level)
    {
        Host.Start("StartMenu");
        PlayerPrefs.SetInt("levelNumberSelected", level);
        PlayerPrefs.SetString("levelNameSelected", movie);
        PlayerPrefs.SetString("currentLevel", "5yroldstest");
        Run("scene 5yroldstest");
    }

    /// <summary>Starts a misspelled-words level as the misspelled select screen leaves it.</summary>
    public static void Misspelled(int level)
    {
        Host.Start("StartMenu");
        PlayerPrefs.SetString("currentLevel", "MSLVL" + level);
        PlayerPrefs.SetInt("currentLevelINT", level);
        Run("scene MSLVL" + level);
    }

    /// <summary>Submits the first right words of the level as written and the rest misspelled.</summary>
    public static void Finish(int right)
    {
        dynamic game = Manager();
        for (int i = 0; i < 14; i++)
        {
            game.textMesh.Text = i < right ? game.wordString[i].Trim() : "zz";
            Run("click selectWord");
        }
    }
}
