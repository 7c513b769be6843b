// The scene builders of the movie packs: LevelSelectScreen and the game scene 5yroldstest, with the
// parts the game scenes share.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the movie-pack menu with every camera-hosted manager field it needs. Array fields are
    /// created with null entries, and nothing here fills them. Taps from the pack, cover, unlock
    /// and level buttons all reach this camera, either directly or through UIItemAssist.
    /// </summary>
    private static void LevelSelectScreen()
    {
        GameObject camera = Camera();
        camera.AddComponent<AudioSource>();
        MovieLevelSelectManager menu = camera.AddComponent<MovieLevelSelectManager>();
        menu.whooshSound = new AudioClip("whoosh");
        menu.unlockSound = new AudioClip("unlock");
        menu.cancelSound = new AudioClip("cancel");
        menu.starsIntroAudioClip = new AudioClip("starsIntro");
        menu.youHaveUnlockedAudioClip = new AudioClip("youHaveUnlocked");
        // An empty array, not null, so the field holds zero star-info clips.
        menu.starsInfoAudioClip = new AudioClip[0];
        menu.MoviePackLevelCount = new[] { 2 };
        menu.movieNameList = Blank(10);
        menu.moviePrefsList = Blank(10);
        menu.movieButtonsList = new GameObject[10];
        menu.buttonsList = new GameObject[16];
        menu.starObject = new Transform[16];
        menu.lockObject = new Transform[16];
        menu.correctAnsCountObject = new Transform[16];
        // The star counter starts as "X0", as Host's show command would print it before any
        // manager update.
        menu.starTrackerCountDisplayText = Text("starCount", null, "X0");

        // The mode-select and level-select panels slide between these start and end markers. Only
        // the two markers given a position below move away from their default; the level menu's
        // own -5 offset matches levelSelectStartPos.
        menu.modeSelectGameObject = Obj("modeSelect", null);
        menu.modeSelectStartPos = Obj("modeSelectStartPos", null).transform;
        menu.modeSelectEndPos = Obj("modeSelectEndPos", null).transform;
        menu.modeSelectEndPos.localPosition = new Vector3(-10, 0, 0);
        menu.levelSelectStartPos = Obj("levelSelectStartPos", null).transform;
        menu.levelSelectStartPos.localPosition = new Vector3(-5, 0, 0);
        menu.levelSelectEndPos = Obj("levelSelectEndPos", null).transform;
        menu.moviePackObject = Obj("moviePack", menu.modeSelectGameObject);
        // Tapping pack0 makes its UIItemAssist send loadMovieList with "0" to the camera, where
        // MovieLevelSelectManager sits. A host click can name it as "moviePack/pack0".
        Assist("pack0", menu.moviePackObject, camera, "loadMovieList", "0");

        // The movie list is built hidden, so its covers are inactive in hierarchy until the list
        // is shown. Each cover sits under list/grid.
        menu.movieListObject = Obj("movieListObject", null, false);
        GameObject grid = Obj("grid", Obj("list", menu.movieListObject));
        // Covers 1 to 10 line up with the ten-entry movie arrays above. Button n sends selectMovie
        // with the value n as a string. The cover object sits between that button and its lock
        // sprite and name text, so the name text of movie 3 is "cover3/movieName3".
        for (int n = 1; n <= 10; n++)
        {
            GameObject cover = Obj("cover" + n, Assist("BasicButton" + n, grid, camera, "selectMovie", n.ToString()));
            Sprite("movieLock" + n, cover, "lock");
            Text("movieName" + n, cover, "");
        }

        menu.levelPackObject = Obj("levelPack", null, false);
        menu.newLevelSelectMenu = Obj("newLevelSelectMenu", menu.levelPackObject);
        menu.newLevelSelectMenu.transform.localPosition = new Vector3(-5, 0, 0);
        // Fifteen level buttons, each wired to send "button" with its number to the camera.
        LevelButtons(menu.newLevelSelectMenu, camera, 15);

        // The three unlock panels are built hidden. Every button on them goes through the same
        // unlockMenu method, and the value string names the step: unlockcompleted, closeUnlockUI,
        // dismissUIcancel or unlockCompletedContinue.
        menu.unlockMenuUI = Obj("unlockMenu", null, false);
        menu.unlockMovieName = Text("unlockMovieName", menu.unlockMenuUI, "");
        Assist("unlockBtn", menu.unlockMenuUI, camera, "unlockMenu", "unlockcompleted");
        Assist("closeUnlockBtn", menu.unlockMenuUI, camera, "unlockMenu", "closeUnlockUI");
        menu.unlockMenuDismissUI = Obj("notEnoughStars", null, false);
        Assist("dismissBtn", menu.unlockMenuDismissUI, camera, "unlockMenu", "dismissUIcancel");
        menu.unlockMenuCompletedUI = Obj("unlockCompleted", null, false);
        menu.unlockMovieName2 = Text("unlockMovieName2", menu.unlockMenuCompletedUI, "");
        Assist("continueBtn", menu.unlockMenuCompletedUI, camera, "unlockMenu", "unlockCompletedContinue");

        // These buttons send their own names straight to the camera, with no UIItemAssist in
        // between.
        Button("BackBtn", null, camera, "BackBtn");
        Button("tip", null, camera, "tip");
        menu.loadingScene = Obj("loadingScreen", null, false);
    }

    /// <summary>Level buttons Sprite1..count, each a button sending SendMsg to its own UIItemAssist,
    /// which sends "button" N to target; children: lock, star, number, score label.</summary>
    private static void LevelButtons(GameObject parent, GameObject target, int count)
    {
        // Children are added in creation order, so under parent, button n is child n - 1 when
        // nothing else was parented there first. Inside each button the order is lock 0, star 1,
        // number 2, score 3. MisspelledSelect reads children 0, 1 and 3 by index, so this order
        // must not change.
        for (int n = 1; n <= count; n++)
        {
            GameObject o = Sprite("Sprite" + n, parent, "levelButton").gameObject;
            tk2dButton button = o.AddComponent<tk2dButton>();
            // The button messages its own object. UIItemAssist there takes "SendMsg" and passes
            // "button" with n on to the target.
            button.targetObject = o;
            button.messageName = "SendMsg";
            UIItemAssist assist = o.AddComponent<UIItemAssist>();
            assist.target = target;
            assist.methodName = "button";
            assist.methodValue = n.ToString();
            Sprite("lock" + n, o, "lock");
            Sprite("star" + n, o, "star");
            Text("number" + n, o, n.ToString());
            // The score label starts at 0 out of the 14 words a level holds.
            Text("score" + n, o, "0/14");
        }
    }

    /// <summary>5yroldstest, and the topic scenes built the same way.</summary>
    private static void GameScene()
    {
        // Scenes.Builder hands 5yroldstest, Ocean and Space all to this method, so those three
        // scenes get identical objects.
        GameObject camera = Camera();
        GameSceneManager game = camera.AddComponent<GameSceneManager>();
        game.newLevelType = true;
        game.newUIcollection = new tk2dSpriteCollectionData { name = "newUI" };
        game.loadingScene = Obj("loadingScreen", null, false);
        game.keyboardRef = Obj("keyboard", null);
        // One key per lowercase letter, each named by its letter and placed under "keyboard", so a
        // host click on "keyboard/c" or plain "c" reaches it. Keys have no target and send
        // DoSomething; each key's cap shows the uppercase letter. Host's "type cat" clicks c, a
        // and t with one frame between them.
        foreach (char letter in "abcdefghijklmnopqrstuvwxyz")
        {
            GameObject key = Button(letter.ToString(), game.keyboardRef, null, "DoSomething");
            key.AddComponent<findObj>();
            key.AddComponent<tk2dUISoundItem>();
            key.AddComponent<colorFade>();
            Text("TextW", Obj("cap", key), letter.ToString().ToUpper());
        }
        WordScene(camera, game);
    }

    /// <summary>What both game managers read: the word arrays, the input, the tagged clue texts,
    /// 14 marks, the buttons and dialogs, and the game-over screen with its 14 rows.</summary>
    private static void WordScene(GameObject camera, dynamic game)
    {
        // game is dynamic, so the same code fills GameSceneManager or NewGameSceneManager. Each
        // field is bound at run time, and a field the manager lacks fails only when this line
        // runs.
        game.ADS = Obj("ADS", null);
        game.correctAnswerSound = new AudioClip("correct");
        game.wrongAnswerSound = new AudioClip("wrong");
        game.levelCompleteSound = new AudioClip("levelComplete");
        // The three string arrays hold 14 empty strings, while wordAudio holds 14 null clips.
        game.wordString = Blank(14);
        game.wordMeaningString = Blank(14);
        game.userInputWord = Blank(14);
        game.wordAudio = new AudioClip[14];
        game.textMesh = Obj("wordInput", null).AddComponent<tk2dUITextInput>();
        game.currentWordCountIndicator = Text("wordCount", null, "1 / 14");
        foreach (string tag in new[] { "letterCountClue", "clueText", "clueCount" })
        {
            // Each clue text is tagged with its own name, so FindGameObjectWithTag can reach it by
            // that name.
            Text(tag, null, "").gameObject.tag = tag;
        }
        GameObject marks = Obj("marks", null);
        // Fourteen tick sprites, mark1 to mark14, are built hidden under "marks". ToArray turns
        // them into a tk2dSprite array before the dynamic assignment.
        game.correctWrongUIarray = Enumerable.Range(1, 14).Select(n => Sprite("mark" + n, marks, "tick", false)).ToArray();
        foreach (string method in new[] { "selectWord", "deleteWord", "backBtn", "homeBtn", "rate", "tip" })
        {
            Button(method, null, camera, method);
        }
        // The tag lets MisspelledLevel find this button after WordScene returns.
        Button("clueBtn", null, camera, "clueBtn").tag = "clueBtn";
        game.backBtnObject = Dialog("backDialog", camera, "backBtnYes", "backBtnNo");
        game.homeBtnObject = Dialog("homeDialog", camera, "homeBtnYes", "homeBtnNo");

        // The game-over screen is hidden. Its children stay inactive in hierarchy until it is
        // shown, even though they are built active.
        GameObject over = Obj("gameOver", null, false);
        game.gameOverScreen = over;
        game.gameOverScreenUserWords = new tk2dTextMesh[14];
        game.gameOverScreenCorrectWords = new tk2dTextMesh[14];
        game.gameOverScreenWordMeaning = new tk2dTextMesh[14];
        game.gameOverScreenCorrectWrongIndicator = new tk2dSprite[14];
        // Row n fills index n - 1 of each of the four arrays, so row 1 maps to index 0 and row 14
        // to index 13.
        for (int n = 1; n <= 14; n++)
        {
            GameObject row = Obj("row" + n, over);
            game.gameOverScreenUserWords[n - 1] = Text("userWord" + n, row, "");
            game.gameOverScreenCorrectWords[n - 1] = Text("correctWord" + n, row, "");
            game.gameOverScreenWordMeaning[n - 1] = Text("meaning" + n, row, "");
            game.gameOverScreenCorrectWrongIndicator[n - 1] = Sprite("indicator" + n, row, "");
        }
        game.gameOverScreenCorrectAnswerCount = Text("correctCount", over, "0");
        game.LevelClearedText = Text("cleared", over, "Level cleared!").gameObject;
        game.LevelFailedText = Text("failed", over, "Level failed").gameObject;
        // Only nextLevel is stored on the manager. retryLevel and levelSelect are wired only by
        // their messages.
        game.nextLevelButton = Button("nextLevel", over, camera, "nextLevel");
        Button("retryLevel", over, camera, "retryLevel");
        Button("levelSelect", over, camera, "levelSelect");
    }
}
