// The scene builders of the topics and the misspelled words: TopicSelect, MisspelledSelect and the
// levels MSLVL1 to MSLVL25 (the topic levels are built as 5yroldstest).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Two topics are listed, with 15 buttons shown for each. All per-level arrays hold 25 entries,
    /// matching the 25 level buttons built below.
    /// </summary>
    private static void TopicSelect()
    {
        GameObject camera = Camera();
        NewLevelSelectManager menu = camera.AddComponent<NewLevelSelectManager>();
        menu.smartWords = "";
        menu.levelNameList = new[] { "Ocean", "Space" };
        menu.buttonsDisplayCount = new[] { 15, 15 };
        menu.buttonsList = new GameObject[25];
        menu.starObject = new Transform[25];
        menu.lockObject = new Transform[25];
        menu.correctAnsCountObject = new Transform[25];
        menu.correctAnsCount = new int[25];
        menu.starValue = new int[25];
        menu.lockValue = new int[25];
        GameObject modes = Obj("GameObjectModeSelect", null);
        // The values "0" and "1" match the positions of Ocean and Space in levelNameList.
        Assist("topicOcean", modes, camera, "selectTopic", "0");
        Assist("topicSpace", modes, camera, "selectTopic", "1");
        menu.newLevelSelectMenu = Obj("newLevelSelectMenu", null);
        // The level menu starts 5 units to the left.
        menu.newLevelSelectMenu.transform.localPosition = new Vector3(-5, 0, 0);
        LevelButtons(menu.newLevelSelectMenu, camera, 25);
        Button("newLevelBackBtn", null, camera, "newLevelBackBtn");
        Button("tip", null, camera, "tip");
        menu.loadingScene = Obj("loadingScreen", null, false);
    }

    /// <summary>
    /// Mode select starts at its start marker, 10 units right. Level select starts at its own
    /// marker, 10 units left. Both end markers keep their default position.
    /// </summary>
    private static void MisspelledSelect()
    {
        GameObject camera = Camera();
        levelSelectManager1 menu = camera.AddComponent<levelSelectManager1>();
        menu.ADS = Obj("ADS", null);
        menu.loadingScreen = Obj("loadingScreen", null, false);
        menu.modeSelectStartPos = Obj("modeSelectStartPos", null).transform;
        menu.modeSelectStartPos.localPosition = new Vector3(10, 0, 0);
        menu.modeSelectEndPos = Obj("modeSelectEndPos", null).transform;
        menu.levelSelectStartPos = Obj("levelSelectStartPos", null).transform;
        menu.levelSelectStartPos.localPosition = new Vector3(-10, 0, 0);
        menu.levelSelectEndPos = Obj("levelSelectEndPos", null).transform;
        menu.modeSelectGameObject = Obj("modeSelect", null).transform;
        menu.modeSelectGameObject.localPosition = menu.modeSelectStartPos.localPosition;
        foreach (string method in new[] { "misspelledWordsLevel", "easyMode", "thousandWordsLevel" })
        {
            Button(method, menu.modeSelectGameObject.gameObject, camera, method);
        }
        menu.levelSelectGameObject = Obj("levelSelect", null).transform;
        menu.levelSelectGameObject.localPosition = menu.levelSelectStartPos.localPosition;
        // The 25 level buttons must be the first and only children of levelSelect. The loop below
        // indexes them directly.
        LevelButtons(menu.levelSelectGameObject.gameObject, camera, 25);
        menu.buttons = new tk2dButton[25];
        menu.lockTracker = new tk2dSprite[25];
        menu.starTracker = new tk2dSprite[25];
        menu.correctWordsText = new tk2dTextMesh[25];
        // For button a + 1, child 0 is its lock, child 1 its star and child 3 its score text. The
        // number at child 2 is not stored. Each tk2dButton starts disabled.
        for (int a = 0; a < 25; a++)
        {
            Transform button = menu.levelSelectGameObject.GetChild(a);
            menu.buttons[a] = button.GetComponent<tk2dButton>();
            menu.buttons[a].enabled = false;
            menu.lockTracker[a] = button.GetChild(0).GetComponent<tk2dSprite>();
            menu.starTracker[a] = button.GetChild(1).GetComponent<tk2dSprite>();
            menu.correctWordsText[a] = button.GetChild(3).GetComponent<tk2dTextMesh>();
        }
        menu.correctWordsTracker = new int[25];
        menu.starsReceived = new int[25];
        menu.locksUnlocked = new int[25];
        menu.starTrackerCountDisplayText = Text("starCount", null, "X0");
        Button("rateus", null, camera, "rateus");
        Button("tip", null, camera, "tip");
    }

    /// <summary>MSLVLn plays Ocean level n, or above 15 Space level n - 15.</summary>
    private static void MisspelledLevel(int n)
    {
        // The level number goes to the manager unchanged, from 1 to 25 as Builder allows.
        GameObject camera = Camera();
        NewGameSceneManager game = camera.AddComponent<NewGameSceneManager>();
        game.levelNum = n;
        GameObject keyboard = Obj("keyboard", null);
        foreach (char letter in "abcdefghijklmnopqrstuvwxyz")
        {
            // Keyboard keys here are plain sprites with a MyEventListener holding their letter.
            // They have no UI item or button.
            Sprite(letter.ToString(), keyboard, letter.ToString()).gameObject.AddComponent<MyEventListener>().inputValue = letter.ToString();
        }
        // WordScene must run first, because it creates and tags clueBtn. Without it, the tag
        // lookup finds nothing.
        WordScene(camera, game);
        GameObject.FindGameObjectWithTag("clueBtn").AddComponent<ClueAdHook>();
        // The three alternate word sets are given empty arrays, not null.
        game.correctWrongUIarray123 = new GameObject[0];
        game.wordAudio1 = game.wordAudio2 = game.wordAudio3 = new AudioClip[0];
        game.wordString1 = game.wordString2 = game.wordString3 = new string[0];
        game.wordMeaningString1 = game.wordMeaningString2 = game.wordMeaningString3 = new string[0];

        // For n = 7 the folder is "MoviePack0/Ocean/L7/". For n = 18 it is "MoviePack0/Space/L3/",
        // since 18 - 15 = 3.
        string movie = n <= 15 ? "Ocean" : "Space";
        string folder = "MoviePack0/" + movie + "/L" + (n <= 15 ? n : n - 15) + "/";
        // The name and meaning resources are split into lines, and at most the first 14 are kept.
        // A shorter file gives a shorter array.
        game.wordString = Resources.Load(folder + movie + "name").ToString().Split('\n').Take(14).ToArray();
        game.wordMeaningString = Resources.Load(folder + movie + "meaning").ToString().Split('\n').Take(14).ToArray();
        // Each word's clip is loaded from the same folder under the word's own name, one clip per
        // kept word.
        game.wordAudio = game.wordString.Select(word => (AudioClip)Resources.Load(folder + word)).ToArray();
    }
}
