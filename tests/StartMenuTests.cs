/*
 * Drives the start menu scene through the Play helpers, which send text commands to the host and
 * read back the lines it prints, the scene objects it finds and the values saved in PlayerPrefs.
 * Play.Prints clears the printed lines before running its commands, so a check made with it only
 * sees what those commands produced.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void MenuOpensWithAnalyticsAgeWindowWelcomeClipAndBlinkingLabel()
    {
        Play.Start("StartMenu");

        Assert.Contains("analytics: SendView Home Screen", Host.Lines);
        Assert.True(Play.Shown("ageRequestWindow"));
        // The label starts fully transparent, and one second later its alpha sits between 0.4 and
        // 0.6, so it fades in over time rather than appearing at once.
        Assert.Equal(0, Play.Get<tk2dTextMesh>("rateLabel").color.a);
        Assert.True(Play.Prints("sound: welcome", "wait 1"));
        Assert.InRange(Play.Get<tk2dTextMesh>("rateLabel").color.a, 0.4f, 0.6f);
        // With no announcer value saved, GetInt returns 0, and that setting plays no announcer
        // clip; the theory below shows that a saved 2 does play it.
        Assert.DoesNotContain("sound: announcer", Host.Lines);
    }

    [Fact]
    public void WelcomeClipPlaysOnceUntilThePauseReArmsIt()
    {
        Play.Start("StartMenu", "wait 1");

        // Reloading the scene and waiting two seconds, longer than the first play needed, still
        // gives no welcome clip.
        Assert.False(Play.Prints("sound: welcome", "scene StartMenu", "wait 2"));
        Assert.True(Play.Prints("sound: welcome", "pause", "scene StartMenu", "wait 1"));
    }

    [Fact]
    public void StartLoadsTheLevelSelectScreen()
    {
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click startGame"));
    }

    [Fact]
    public void AnnouncerToggleStartsFromZeroAtOnAndFlips()
    {
        Play.Start("StartMenu", "click openInfoScreen");
        Transform tick = Play.Get<Transform>("tickImg");

        // Starting from the unsaved value 0, the first click stores 2 with the tick at 0.262, and
        // the second click stores 1 with the tick at 0.038.
        Play.Run("click updateAnnouncerAudio");
        Assert.Equal(2, PlayerPrefs.GetInt("announcerVolume"));
        Assert.Equal(0.262f, tick.localPosition.x);
        Play.Run("click updateAnnouncerAudio");
        Assert.Equal(1, PlayerPrefs.GetInt("announcerVolume"));
        Assert.Equal(0.038f, tick.localPosition.x);
        Play.Run("click closeInfoScreen");
        Assert.False(Play.Shown("infoScreen"));
    }

    [Theory]
    [InlineData(2, 0.262f, true)]
    [InlineData(1, 0.038f, false)]
    public void StoredAnnouncerValuePlacesTheTickAsTheInfoScreenDoes(int value, float x, bool clip)
    {
        Play.Start("StartMenu");
        // The value is saved after the scene has loaded, so the reload on the next line is what
        // makes the scene read it.
        PlayerPrefs.SetInt("announcerVolume", value);

        Assert.Equal(clip, Play.Prints("sound: announcer", "scene StartMenu"));
        Transform tick = Play.Get<startMenuManager>("Main Camera").tickImg.transform;
        Assert.Equal(x, tick.localPosition.x);
        // The tick is moved to zero so that the next check shows opening the info screen places it
        // from the saved value.
        tick.localPosition = new Vector3(0, 0, 0);
        Play.Run("click openInfoScreen");
        Assert.Equal(x, tick.localPosition.x);
    }

    [Fact]
    public void AgeWindowTypesDeletesAndMailsTheAgeWithTheDevice()
    {
        // Typing 75 and deleting once leaves 7.
        Play.Start("StartMenu", "type 75", "click delWord");
        Assert.Equal("7", Play.Text("ageText"));

        Play.Run("click sendAgeBtn");
        // Sending prints the mail link as its last line. In the link, %3a is a colon, %20 a space
        // and %0a a newline.
        string mail = Host.Lines.Last();
        Assert.StartsWith("open: mailto:feedback@studio.example?subject=MY%20AGE", mail);
        Assert.Contains("Age%3a%207%0a", mail);
        Assert.Contains("Model%3a%20" + SystemInfo.deviceModel, mail);
        Assert.False(Play.Shown("ageRequestWindow"));
    }

    [Theory]
    [InlineData("sendAgeBtn")]
    [InlineData("closeAgeRequest")]
    public void AgeWindowStaysClosedOnceSentOrClosed(string button)
    {
        // Either button's choice outlasts a reload of the scene, so the window does not come back.
        Play.Start("StartMenu", "click " + button, "scene StartMenu");

        Assert.False(Play.Shown("ageRequestWindow"));
    }

    [Fact]
    public void DeleteDropsTrailingSpacesWithTheLastLetter()
    {
        Play.Start("StartMenu");
        // With text "75 ", one delete removes both the trailing space and the 5, leaving "7".
        Play.Get<tk2dTextMesh>("ageText").text = "75 ";

        Play.Run("click delWord");

        Assert.Equal("7", Play.Text("ageText"));
    }

    [Fact]
    public void EscapeOpensTheQuitDialogWhereNoStaysAndYesQuits()
    {
        Play.Start("StartMenu", "key Escape", "click quitGameNo");
        Assert.False(Play.Shown("quitDialog"));

        Assert.True(Play.Prints("quit", "key Escape", "click quitGameYes"));
        // After Yes, the welcomeClip value reads 0.
        Assert.Equal(0, PlayerPrefs.GetInt("welcomeClip"));
    }

    [Fact]
    public void RateAndAppLinksOpenTheStore()
    {
        Play.Start("StartMenu", "click rate", "click openRateUs", "click pix", "click ga", "click cardriving");

        // Each of the five clicks opens one store link.
        Assert.Equal(5, Host.Lines.Count(l => l.StartsWith("open: market://details?id=com.example.")));
        Assert.Contains("analytics: SendView People Click RATE BTN App Icon from H&S-ME", Host.Lines);
        Assert.Contains("analytics: SendView People Click H&S App Icon from H&S-ME", Host.Lines);
    }

    [Fact]
    public void FeedbackFormMailsEveryFieldAndMovesWithTheKeyboard()
    {
        // Pressing restoreLastPos lifts the form holder to y 1.5, and closing the keyboard brings
        // it back to 0.
        Play.Start("StartMenu", "click closeAgeRequest", "click openFeedback", "click restoreLastPos");
        Assert.Equal(1.5f, Play.Get<Transform>("baseHolder2").position.y);
        Play.Run("click keyboardclosed");
        Assert.Equal(0f, Play.Get<Transform>("baseHolder2").position.y);

        // The command "type  fun" types " fun" with a leading space, and the delete removes only
        // the final n, leaving " fu".
        Play.Run("click nameBtn", "type ann", "click emailBtn", "type a@b.c", "click ageBtn", "type 7",
            "click feedbackBtn", "type  fun", "click delWord");
        Assert.False(Play.Shown("nameHint"));
        Assert.Equal(" fu", Play.Text("feedbackText"));

        Play.Run("click sendBtn");
        string mail = Host.Lines.Last();
        // The fields are separated by blank lines. The double %20 before fu is the space after
        // "Feedback:" followed by the typed leading space.
        Assert.Contains("Name%3a%20ann%0a%0aEmail%3a%20a%40b.c%0a%0aAge%3a%207%0a%0aFeedback%3a%20%20fu%0a", mail);
        Assert.False(Play.Shown("feedbackWindow"));
        Play.Run("click openFeedback", "click closeFeedback");
        Assert.False(Play.Shown("feedbackWindow"));
    }

    [Fact]
    public void DebugKeyHClearsSavedValues()
    {
        Play.Start("StartMenu", "click closeAgeRequest", "key H");

        // The age window value reads 0 after H, even though the window was closed before the key
        // was pressed.
        Assert.Equal(0, PlayerPrefs.GetInt("agerequestwindow"));
    }
}
