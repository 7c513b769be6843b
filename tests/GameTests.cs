/*
 * Drive the word game scene through Play: start a level of a chosen world and number, then type,
 * click, press keys and wait, and check the screen texts, sprites, saved PlayerPrefs values and
 * printed host lines that follow. Many tests reach the game-over screen through Play.Finish with a
 * count of right answers, and the later asserts read that count back. Saved keys join the world
 * name and the level number, as OceanCorrectAnswerCount1 for Ocean level 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void LevelStartsWithItsWordsMeaningsClipsBannerAndClue()
    {
        Play.Level("Ocean", 2);

        // Level 2 of Ocean opens on beach, and its clue and letter count (five letters) are on
        // screen from the start.
        Assert.Equal("beach", ((GameSceneManager)Play.Manager()).wordString[0]);
        Assert.Equal("Clue - Sandy land by the sea", Play.Text("clueText"));
        Assert.Equal("Clue - 5 letter word", Play.Text("letterCountClue"));
        Assert.Contains("ads: banner Show", Host.Lines);
        // The first word's clip is expected within half a second of the level starting.
        Assert.True(Play.Prints("sound: beach", "wait 0.5"));
    }

    [Fact]
    public void KeysTypeUpToSixteenLettersAndDeleteTakesTheLast()
    {
        Play.Level("Ocean", 1);
        // Typing fishy and deleting once leaves fish.
        Play.Run("type fishy", "click deleteWord");
        Assert.Equal("fish", Play.Get<tk2dUITextInput>("wordInput").Text);

        // Only twelve of these sixteen letters fit: fish plus abcdefghijkl makes sixteen, and mnop
        // is dropped.
        Play.Run("type abcdefghijklmnop");
        Assert.Equal("fishabcdefghijkl", Play.Get<tk2dUITextInput>("wordInput").Text);
    }

    [Fact]
    public void KeyFlashesRedAndFadesBackToWhite()
    {
        Play.Level("Ocean", 1);
        Play.Run("click a");
        // A pressed key pushes its cap to y 0.15 and turns its letter red, with green near 0; one
        // second later the cap is back at 0 and the letter is white again.
        Assert.Equal(0.15f, Play.Get<Transform>("a/cap").localPosition.y, 3);
        Assert.InRange(Play.Get<tk2dTextMesh>("a/cap/TextW").color.g, 0, 0.05f);

        Play.Run("wait 1");
        Assert.Equal(0f, Play.Get<Transform>("a/cap").localPosition.y, 3);
        Assert.InRange(Play.Get<tk2dTextMesh>("a/cap/TextW").color.b, 1, 1.05f);
    }

    [Fact]
    public void SubmitMarksRightAndWrongIgnoresEmptyAndMovesOn()
    {
        Play.Level("Ocean", 1);
        // Submitting with nothing typed does not move on: the counter still reads word 1 of 14.
        Play.Run("click selectWord");
        Assert.Equal("1 / 14", Play.Text("wordCount"));

        Assert.True(Play.Prints("sound: correct", "type fish", "click selectWord"));
        Assert.Equal("tick", Play.Get<tk2dSprite>("mark1").spriteName);
        Assert.Equal("Clue - The biggest sea animal", Play.Text("clueText"));
        // wale is wrong for the whale clue and shows the wrongt2 sprite; the third word follows
        // with an emptied input.
        Assert.True(Play.Prints("sound: wrong", "type wale", "click selectWord"));
        Assert.Equal("wrongt2", Play.Get<tk2dSprite>("mark2").spriteName);
        Assert.Equal("3 / 14", Play.Text("wordCount"));
        Assert.Equal("", Play.Get<tk2dUITextInput>("wordInput").Text);
    }

    [Theory]
    [InlineData(9, false)]
    [InlineData(10, true)]
    public void LevelClearsAtTenAndOffersTheNextLevel(int right, bool cleared)
    {
        Play.Level("Ocean", 1);
        Play.Finish(right);

        Assert.Equal(right.ToString(), Play.Text("correctCount"));
        Assert.Equal(cleared, Play.Shown("cleared"));
        Assert.Equal(!cleared, Play.Shown("failed"));
        Assert.Equal(cleared, Play.Shown("nextLevel"));
        Assert.Equal(right, PlayerPrefs.GetInt("OceanCorrectAnswerCount1"));
        Assert.Contains("ads: ShowInterstitialAd", Host.Lines);
    }

    [Fact]
    public void BestScoreIsNeverLoweredAndTheStarIsPaidOnce()
    {
        Play.Level("Ocean", 1);
        // Fourteen of fourteen pays one star; replaying with 14 pays no second star, and a later
        // 11 leaves the saved best at 14.
        Play.Finish(14);
        Assert.Equal(1, PlayerPrefs.GetInt("starcount"));

        Play.Run("click retryLevel");
        Play.Finish(14);
        Play.Run("click retryLevel");
        Play.Finish(11);
        Assert.Equal(14, PlayerPrefs.GetInt("OceanCorrectAnswerCount1"));
        Assert.Equal(1, PlayerPrefs.GetInt("starcount"));
    }

    [Fact]
    public void NextLevelLoadsTheFollowingLevelAndAfterFifteenTheSelectScreen()
    {
        Play.Level("Ocean", 14);
        Play.Finish(10);
        // From level 14, nextLevel loads level 15 after the five-second loading wait; finishing 15
        // and pressing nextLevel goes to LevelSelectScreen instead.
        Play.Run("click nextLevel", "wait 5");
        Assert.Equal("sailfish", ((GameSceneManager)Play.Manager()).wordString[1]);

        Play.Finish(10);
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click nextLevel"));
    }

    [Fact]
    public void RetryLevelSelectAndTheBackAndHomeDialogs()
    {
        Play.Level("Ocean", 1);
        Play.Finish(3);
        // 5yroldstest is the game scene, so retry reloads it.
        Assert.True(Play.Prints("== scene 5yroldstest", "click retryLevel"));
        Play.Finish(3);
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click levelSelect"));

        // No on either dialog closes it and stays in the level; Yes leaves, back to
        // LevelSelectScreen or home to StartMenu.
        Play.Run("scene 5yroldstest", "click backBtn", "click backBtnNo");
        Assert.False(Play.Shown("backDialog"));
        Assert.True(Play.Prints("== scene LevelSelectScreen", "click backBtn", "click backBtnYes"));
        Play.Run("scene 5yroldstest", "click homeBtn", "click homeBtnNo");
        Assert.False(Play.Shown("homeDialog"));
        Assert.True(Play.Prints("== scene StartMenu", "click homeBtn", "click homeBtnYes"));
        Assert.Contains("ads: ShowInterstitialAd", Host.Lines);
    }

    [Fact]
    public void EscapeOpensTheBackDialogOnlyBeforeTheGameOverScreen()
    {
        Play.Level("Ocean", 1);
        Play.Run("key Escape");
        Assert.True(Play.Shown("backDialog"));

        Play.Run("click backBtnNo");
        // After Finish the game-over screen is up, and Escape no longer opens the dialog.
        Play.Finish(0);
        Play.Run("key Escape");
        Assert.False(Play.Shown("backDialog"));
    }

    [Fact]
    public void ClosedAdRefillsEmptyCluesToThree()
    {
        Play.Level("Ocean", 1);
        // With no clues left an interstitial follows the game over; the plugin stub sends adClosed
        // to the main camera at once, and the count is refilled to 3.
        Play.Finish(0);
        Assert.Equal("3", Play.Text("clueCount"));
        Assert.Equal(3, PlayerPrefs.GetInt("globalClueCount"));

        // Key X sets five clues; after the next game over the count stays 5 rather than dropping
        // to 3, as the refill is for an empty count.
        Play.Run("click retryLevel", "key X");
        Play.Finish(0);
        Assert.Equal(5, PlayerPrefs.GetInt("globalClueCount"));
    }

    [Fact]
    public void DebugKeysAnswerRightOrWrongAndClearSavedValues()
    {
        Play.Level("Ocean", 1);
        // RightShift answers the first word right and LeftShift the second wrong, setting both the
        // in-play mark and the game-over screen's indicator.
        Play.Run("key RightShift", "key LeftShift");

        Assert.Equal("tick", Play.Get<tk2dSprite>("mark1").spriteName);
        Assert.Equal("wrongt2", ((GameSceneManager)Play.Manager()).gameOverScreenCorrectWrongIndicator[1].spriteName);
        Assert.Equal("wrongt2", Play.Get<tk2dSprite>("mark2").spriteName);
        Assert.Equal("3", Play.Text("wordCount"));
        // B clears the saved values, so levelNameSelected reads as unset.
        Play.Run("key B");
        Assert.Equal("", PlayerPrefs.GetString("levelNameSelected"));
    }
}
