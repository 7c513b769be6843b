/*
 * Drive the misspelled-words mode through Play: its select screen and its MSLVL levels.
 * MSLVLunlockNEW3 holds the furthest open level and totalCorrectAnswersMSLVL plus a three-digit
 * level number holds each best score. In a level, a key pressed again within 1.5 s is not typed,
 * so several tests wait between letters.
 */
using UnityEngine;
using Xunit;

public class MisspelledTests
{
    [Fact]
    public void SelectScreenOpensTheFirstLevelAndShowsUnlocksScoresAndStars()
    {
        Play.Start("MisspelledSelect");
        // The first visit saves level 1 as the furthest open level, so level 2 is locked.
        Assert.Equal(1, PlayerPrefs.GetInt("MSLVLunlockNEW3"));
        Assert.False(Play.Shown("lock1"));
        Assert.True(Play.Shown("lock2"));

        PlayerPrefs.SetInt("MSLVLunlockNEW3", 3);
        PlayerPrefs.SetInt("totalCorrectAnswersMSLVL001", 14);
        PlayerPrefs.SetInt("totalCorrectAnswersMSLVL002", 12);
        PlayerPrefs.SetInt("starcount", 4);
        // With 3 saved, levels 1 to 3 open and 4 stays locked; level 1 at 14 shows its star and
        // level 2 at 12 does not, and the count reads X4, without the space the movie screen uses.
        Play.Run("scene MisspelledSelect", "wait 2");
        Assert.True(Play.Get<tk2dButton>("Sprite3").enabled);
        Assert.False(Play.Get<tk2dButton>("Sprite4").enabled);
        Assert.True(Play.Shown("lock4"));
        Assert.Equal("12/14", Play.Text("score2"));
        Assert.True(Play.Shown("star1"));
        Assert.False(Play.Shown("star2"));
        Assert.False(Play.Shown("star16"));
        Assert.Equal("X4", Play.Text("starCount"));
        Assert.Equal(0f, Play.Get<Transform>("modeSelect").position.x);

        // Choosing the mode moves modeSelect out to x 10 and levelSelect in to x 0 within the two
        // seconds.
        Play.Run("click misspelledWordsLevel", "wait 2");
        Assert.Equal(10f, Play.Get<Transform>("modeSelect").position.x);
        Assert.Equal(0f, Play.Get<Transform>("levelSelect").position.x);
        // tip asks the billing stub for coins_bonus, which is not bought, and rateus opens the
        // store page.
        Assert.True(Play.Prints("billing: coins_bonus not purchased", "click tip"));
        Assert.True(Play.Prints("open: market://details?id=com.example.wordgame", "click rateus"));
        Assert.True(Play.Prints("== scene StartMenu", "key Escape"));
    }

    [Fact]
    public void ChoosingAnOpenLevelLoadsItAfterFiveSecondsAndALockedOneDoesNothing()
    {
        // Level 2 is still locked on a fresh start, so choosing it shows no loading screen.
        Play.Start("MisspelledSelect", "click misspelledWordsLevel", "click Sprite2");
        Assert.False(Play.Shown("loadingScreen"));

        Play.Run("click Sprite1");
        Assert.True(Play.Shown("loadingScreen"));
        // The level scene loads five seconds after the choice: not by 4.8 s, but by 5.0 s.
        Assert.False(Play.Prints("== scene MSLVL1", "wait 4.8"));
        Assert.True(Play.Prints("== scene MSLVL1", "wait 0.2"));
        Assert.Equal("MSLVL1", PlayerPrefs.GetString("currentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevelINT"));
    }

    [Fact]
    public void LevelPlaysItsClipAndTakesTypedDeletedAndSubmittedWords()
    {
        Play.Misspelled(16);
        // Level 16's word clip is star, expected within 1.5 s.
        Assert.True(Play.Prints("sound: star", "wait 1.5"));
        // The second t of start comes within 1.5 s of the first and is dropped, so star is typed
        // and delete leaves sta.
        Play.Run("type start", "click deleteWord");
        Assert.Equal("sta", Play.Get<tk2dUITextInput>("wordInput").Text);

        // st is submitted as wrong and marked with the error sprite.
        Play.Run("click deleteWord", "click selectWord");
        Assert.Equal("error", Play.Get<tk2dSprite>("mark1").spriteName);
        // The waits let the repeated o through: mo then on spells moon, which is right, and the
        // counter moves to word 3.
        Play.Run("wait 1.5", "type mo", "wait 1.5", "type on", "click selectWord");
        Assert.Equal("tick", Play.Get<tk2dSprite>("mark2").spriteName);
        Assert.Equal("3", Play.Text("wordCount"));
    }

    [Fact]
    public void KeyRepeatedWithinOneAndAHalfSecondsIsNotSent()
    {
        Play.Misspelled(1);
        // The second press comes at once and the third 1.4 s later, both inside the 1.5 s window,
        // so only one a is typed.
        Play.Run("wait 1.5", "click a", "click a", "wait 1.4", "click a");
        Assert.Equal("a", Play.Get<tk2dUITextInput>("wordInput").Text);

        Play.Run("wait 1.5", "click a");
        Assert.Equal("aa", Play.Get<tk2dUITextInput>("wordInput").Text);
    }

    [Fact]
    public void ClueCostsOnePerWordAndNoneLeftShowsPlusThenTheAdRefillsThree()
    {
        Play.Start("StartMenu");
        // Two clues are saved; two clicks on the first word cost only one, leaving 1.
        PlayerPrefs.SetInt("globalClueCount", 2);
        Play.Run("scene MSLVL1", "click clueBtn", "click clueBtn", "wait 1");
        Assert.Equal("1", Play.Text("clueCount"));
        Assert.Equal("It swims with fins", Play.Text("clueText"));

        // The next word's clue takes the last one, and an empty count shows +; clicking again asks
        // for an interstitial, and after it closes the count reads 2 on screen and in the saved
        // value.
        Play.Run("type fish", "click selectWord", "click clueBtn");
        Assert.Equal("+", Play.Text("clueCount"));
        Assert.True(Play.Prints("ads: ShowInterstitialAd", "click clueBtn"));
        Assert.Equal("2", Play.Text("clueCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("globalClueCount"));
    }

    [Fact]
    public void OnlyTheFurthestClearedLevelUnlocksTheNextAndAPerfectScorePaysOneStar()
    {
        Play.Misspelled(1);
        // Level 1 is the furthest open level here, so clearing it can unlock level 2.
        PlayerPrefs.SetInt("MSLVLunlockNEW3", 1);
        // Nine right fails and unlocks nothing; 14 then clears, unlocks level 2 and pays a star.
        Play.Finish(9);
        Assert.True(Play.Shown("failed"));
        Assert.Equal(1, PlayerPrefs.GetInt("MSLVLunlockNEW3"));

        Play.Run("click retryLevel");
        Play.Finish(14);
        Assert.True(Play.Shown("cleared"));
        Assert.True(Play.Shown("nextLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("MSLVLunlockNEW3"));
        Assert.Equal(1, PlayerPrefs.GetInt("starcount"));

        Play.Run("click retryLevel");
        // Clearing level 1 again, now behind the furthest open level 2, unlocks nothing more and
        // pays no second star; 10 later leaves the best at 14.
        Play.Finish(14);
        Assert.Equal(2, PlayerPrefs.GetInt("MSLVLunlockNEW3"));
        Assert.Equal(1, PlayerPrefs.GetInt("starcount"));
        Play.Run("click retryLevel");
        Play.Finish(10);
        Assert.Equal(14, PlayerPrefs.GetInt("totalCorrectAnswersMSLVL001"));
    }

    [Fact]
    public void LevelSelectAndTheBackAndHomeDialogsLeaveTheLevel()
    {
        Play.Misspelled(1);
        Play.Finish(0);
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click levelSelect"));

        // Escape reopens the back dialog after No has closed it.
        Play.Run("scene MSLVL1", "click backBtn", "click backBtnNo", "key Escape");
        Assert.True(Play.Shown("backDialog"));
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click backBtnYes"));
        Play.Run("scene MSLVL1", "click homeBtn", "click homeBtnNo");
        Assert.False(Play.Shown("homeDialog"));
        Assert.True(Play.Prints("== scene StartMenu", "click homeBtn", "click homeBtnYes"));
    }

    [Fact]
    public void DebugKeysAnswerRightOrWrongAndSetFiveClues()
    {
        Play.Misspelled(1);
        // In this mode a wrong answer's sprite is error rather than wrongt2, and X sets five
        // clues.
        Play.Run("key RightShift", "key LeftShift", "key X");

        Assert.Equal("tick", Play.Get<tk2dSprite>("mark1").spriteName);
        Assert.Equal("error", Play.Get<tk2dSprite>("mark2").spriteName);
        Assert.Equal("5", Play.Text("clueCount"));
    }
}
