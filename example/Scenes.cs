// The scene builders, in the place of the engine's scene files: each makes the objects a scene's
// scripts expect and sets their fields as the inspector would.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene names by build index.</summary>
    public static readonly string[] BuildList = { "StartMenu", "LevelSelectScreen" };

    /// <summary>The builder for a scene name; null when the scene is not in the build.</summary>
    public static Action Builder(string name)
    {
        // Known names map to fixed builders, and one MSLVL pattern covers 25 levels. Builder
        // reaches more scenes than BuildList lists, since BuildList holds only the first two.
        switch (name)
        {
            case "StartMenu":
                return StartMenu;
            case "LevelSelectScreen":
                return LevelSelectScreen;
            case "5yroldstest":
            case "Ocean":
            case "Space":
                return GameScene;
            case "TopicSelect":
                return TopicSelect;
            case "MisspelledSelect":
                return MisspelledSelect;
        }
        int level;
        // Substring(5) drops "MSLVL". For example, "MSLVL7" gives 7 and then MisspelledLevel(7).
        // "MSLVL0", "MSLVL26" and "MSLVLx" all fall through to null. Each call has its own level
        // local, so each returned builder keeps its own number.
        if (name.StartsWith("MSLVL") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 25)
        {
            return () => MisspelledLevel(level);
        }
        return null;
    }

    private static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        // The GameObject constructor registers the new object with PlayerLoop, so building an
        // object here is enough to add it to the scene.
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            // Children are appended in the order they are built, which GetChild indexes depend on.
            o.transform.SetParent(parent.transform);
        }
        // With active false, activeInHierarchy is false for this object and everything under it.
        // The hidden dialogs and screens rely on this.
        o.SetActive(active);
        return o;
    }

    private static GameObject Camera()
    {
        GameObject camera = Obj("Main Camera", null);
        // The MainCamera tag lets GameObject.FindGameObjectWithTag("MainCamera") find this camera.
        // The billing helper sends increaseStars there.
        camera.tag = "MainCamera";
        return camera;
    }

    private static tk2dTextMesh Text(string name, GameObject parent, string text, bool active = true)
    {
        tk2dTextMesh mesh = Obj(name, parent, active).AddComponent<tk2dTextMesh>();
        mesh.text = text;
        return mesh;
    }

    private static tk2dSprite Sprite(string name, GameObject parent, string sprite, bool active = true)
    {
        tk2dSprite s = Obj(name, parent, active).AddComponent<tk2dSprite>();
        s.SetSprite(sprite);
        return s;
    }

    /// <summary>A UI item, drawn as a sprite of its name, that sends method to target when tapped.</summary>
    private static GameObject Button(string name, GameObject parent, GameObject target, string method)
    {
        // The sprite is named after the object, so each button's art carries its own name.
        GameObject o = Sprite(name, parent, name).gameObject;
        tk2dUIItem item = o.AddComponent<tk2dUIItem>();
        // A null target is allowed, and the key buttons built with DoSomething use it.
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = method;
        return o;
    }

    /// <summary>A UI item whose UIItemAssist sends method with value to target.</summary>
    private static GameObject Assist(string name, GameObject parent, GameObject target, string method, string value)
    {
        // The object does not exist before Button returns, so Button gets a null target and the
        // item is pointed at its own object afterwards. There UIItemAssist receives SendMsg and
        // forwards method and value to target.
        GameObject o = Button(name, parent, null, "SendMsg");
        o.GetComponent<tk2dUIItem>().sendMessageTarget = o;
        UIItemAssist assist = o.AddComponent<UIItemAssist>();
        assist.target = target;
        assist.methodName = method;
        assist.methodValue = value;
        return o;
    }

    /// <summary>A hidden dialog holding one button for each method.</summary>
    private static GameObject Dialog(string name, GameObject target, params string[] methods)
    {
        // The dialog is built hidden. Each button inside is named after the method it sends to
        // target.
        GameObject dialog = Obj(name, null, false);
        foreach (string method in methods)
        {
            Button(method, dialog, target, method);
        }
        return dialog;
    }

    private static string[] Blank(int count)
    {
        // Empty strings rather than null entries, count of them.
        return Enumerable.Repeat("", count).ToArray();
    }

    private static void StartMenu()
    {
        GameObject camera = Camera();
        startMenuManager menu = camera.AddComponent<startMenuManager>();
        menu.clip1 = new AudioClip("announcer");
        menu.clip2 = new AudioClip("welcome");
        menu.ADS = Obj("ADS", null);
        menu.loadingScreen = Obj("loadingScreen", null, false);
        menu.rateApp = Text("rateLabel", null, "Rate us!");
        // Object names equal method names, so "click rate" in Host sends rate to the camera.
        foreach (string method in new[] { "startGame", "openInfoScreen", "openFeedback", "rate", "openRateUs", "pix", "ga", "cardriving" })
        {
            Button(method, null, camera, method);
        }

        menu.closeMenu = Dialog("quitDialog", camera, "quitGameYes", "quitGameNo");

        menu.infoScreen = Dialog("infoScreen", camera, "updateAnnouncerAudio", "closeInfoScreen");
        menu.tickImg = Sprite("tickImg", menu.infoScreen, "tick").gameObject;
        // This position is local to infoScreen, since the tick is parented there.
        menu.tickImg.transform.localPosition = new Vector3(0.262f, -0.125f, -1.16f);

        menu.ageRequestWindow = Obj("ageRequestWindow", null);
        menu.ageText = Text("ageText", menu.ageRequestWindow, "");
        GameObject ageKeys = Obj("ageKeys", menu.ageRequestWindow);
        // Digits 0 to 9 are built under ageKeys with no target. The feedback keys below reuse the
        // names "0" to "9". While the feedback window is hidden, only the age digits are active,
        // so a click on a digit reaches them.
        for (int digit = 0; digit <= 9; digit++)
        {
            Button(digit.ToString(), ageKeys, null, "DoSomething").AddComponent<findObj>();
        }
        Button("delWord", menu.ageRequestWindow, camera, "delWord");
        Button("sendAgeBtn", menu.ageRequestWindow, camera, "sendAgeBtn");
        Button("closeAgeRequest", menu.ageRequestWindow, camera, "closeAgeRequest");

        menu.feedbackWindow = Obj("feedbackWindow", null, false);
        feedbackManager form = menu.feedbackWindow.AddComponent<feedbackManager>();
        GameObject holder = Obj("baseHolder2", menu.feedbackWindow);
        form.baseHolder2 = holder.transform;
        form.baseHolder2LastPos = new Vector3(0, 1.5f, 0);
        form.nameTextStartText = Text("nameHint", holder, "Your name");
        form.nameText = Text("nameText", holder, "");
        form.emailTextStartText = Text("emailHint", holder, "Your email");
        form.emailText = Text("emailText", holder, "");
        form.ageTextStartText = Text("ageHint", holder, "Your age");
        form.ageText = Text("feedbackAgeText", holder, "");
        form.feedbackTextStartText = Text("feedbackHint", holder, "Your feedback");
        form.feedbackText = Text("feedbackText", holder, "");
        foreach (string method in new[] { "nameBtn", "emailBtn", "ageBtn", "feedbackBtn", "delWord", "sendBtn", "keyboardclosed", "restoreLastPos" })
        {
            // These buttons target the feedback window, which holds feedbackManager, rather than
            // the camera.
            Button(method, holder, menu.feedbackWindow, method);
        }
        Button("closeFeedback", menu.feedbackWindow, camera, "closeFeedback");
        GameObject feedbackKeys = Obj("feedbackKeys", menu.feedbackWindow);
        // The key set ends with a space, so one key is named " ". Run trims only the whole
        // command, so "type a b" has the argument "a b" and clicks "a", then " ", then "b".
        foreach (char key in "abcdefghijklmnopqrstuvwxyz0123456789@. ")
        {
            Button(key.ToString(), feedbackKeys, menu.feedbackWindow, "DoSomething");
        }

        Sprite("star", null, "star").gameObject.AddComponent<Rotate>();
        Sprite("lightLeft", null, "light").gameObject.AddComponent<lightRotate>().left = true;
        Sprite("lightRight", null, "light").gameObject.AddComponent<lightRotate>();
        Text("hint", null, "Tap the star!").gameObject.AddComponent<testTouchScript>();
        // Reporter and ReporterGUI share one object.
        GameObject reporter = Obj("reporter", null);
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();
    }
}
