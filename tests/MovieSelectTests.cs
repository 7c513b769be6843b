/*
 * Drive LevelSelectScreen, where movie packs are opened, movies are unlocked with stars and a
 * movie's levels are chosen. Saved keys join the movie name with a suffix, as OceanmovieUnlock and
 * OceanCorrectAnswerCount plus the level number, and starcount holds the star balance, shown as X
 * and a space before the number.
 */
using UnityEngine;
using Xunit;

public class MovieSelectTests
{
    /// <summary>The level panel of Ocean, unlocked, with these saved scores for levels 1, 2, ...</summary>
    private static void OceanLevels(params int[] scores)
    {
        Play.Start("LevelSelectScreen");
        PlayerPrefs.SetInt("OceanmovieUnlock", 1);
        for (int i = 0; i < scores.Length; i++)
        {
            // scores[0] belongs to level 1, hence i + 1; with no scores, no Ocean level has a
            // saved score.
            PlayerPrefs.SetInt("OceanCorrectAnswerCount" + (i + 1), scores[i]);
        }
        // pack0 opens the pack and BasicButton1 the first movie, Ocean, unlocked above.
        Play.Run("click pack0", "click BasicButton1");
    }

    [Fact]
    public void SelectScreenShowsStarsAndPlaysMusicUnlessTheAnnouncerIsOff()
    {
        Play.Start("StartMenu");
        PlayerPrefs.SetInt("starcount", 7);
        // The music plays on load unless announcerVolume is 1.
        Assert.True(Play.Prints("music: play", "scene LevelSelectScreen"));
        Assert.Equal("X7", Play.Text("starCount"));

        PlayerPrefs.SetInt("announcerVolume", 1);
        Assert.False(Play.Prints("music: play", "scene LevelSelectScreen"));
    }

    [Fact]
    public void OpeningThePackGivesTenStarsOnceAndShowsItsMovies()
    {
        Play.Start("LevelSelectScreen");
        PlayerPrefs.SetInt("SpacemovieUnlock", 1);
        Play.Run("click pack0");
        // Opening the pack the first time gives ten stars; Space is unlocked and Ocean is not, and
        // the pack has no third movie.
        Assert.Equal("X 10", Play.Text("starCount"));
        Assert.Equal("Ocean World", Play.Text("movieName1"));
        Assert.Equal("Space Trip", Play.Text("movieName2"));
        Assert.True(Play.Shown("movieLock1"));
        Assert.False(Play.Shown("movieLock2"));
        Assert.False(Play.Shown("BasicButton3"));

        // Reopening the pack gives no further stars.
        Play.Run("click BackBtn", "click pack0");
        Assert.Equal(10, PlayerPrefs.GetInt("starcount"));

        // A smaller pack hides BasicButton2; a larger one opened after it shows it again.
        int[] counts = Play.Get<MovieLevelSelectManager>("Main Camera").MoviePackLevelCount;
        counts[0] = 1;
        Play.Run("click BackBtn", "click pack0");
        counts[0] = 2;
        Play.Run("click BackBtn", "click pack0");
        Assert.True(Play.Shown("BasicButton2"));
    }

    [Fact]
    public void UnlockingPaysTenStarsAndThenTooFewStarsOpenTheOtherDialog()
    {
        Play.Start("LevelSelectScreen", "click pack0", "click BasicButton1");
        Assert.Equal("Ocean World", Play.Text("unlockMovieName"));
        // Unlocking Ocean costs the ten stars from opening the pack, leaving 0.
        Play.Run("click closeUnlockBtn", "click BasicButton1", "click unlockBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("starcount"));
        Assert.Equal(1, PlayerPrefs.GetInt("OceanmovieUnlock"));
        Assert.False(Play.Shown("movieLock1"));

        Play.Run("click continueBtn");
        Assert.True(Play.Shown("levelPack"));
        // With 0 stars Space can't be unlocked: the not-enough-stars dialog opens in place of the
        // unlock menu.
        Play.Run("click BackBtn", "click pack0", "click BasicButton2");
        Assert.True(Play.Shown("notEnoughStars"));
        Assert.False(Play.Shown("unlockMenu"));
        Play.Run("click dismissBtn");
        Assert.False(Play.Shown("notEnoughStars"));
    }

    [Fact]
    public void UIItemAssistHandsItsValueToTheManager()
    {
        Play.Start("LevelSelectScreen", "click pack0", "click BasicButton2");

        // The clicked button's item passes the movie name Space to the manager.
        Assert.Equal("Space", ((MovieLevelSelectManager)Play.Manager()).selectedMovieForUnlock);
    }

    [Theory]
    [InlineData(9, true, false)]
    [InlineData(10, false, false)]
    [InlineData(14, false, true)]
    public void LevelPanelOpensTheNextLevelAtTenAndShowsTheStarAtFourteen(int score, bool nextLocked, bool star)
    {
        // Level 1 at 9 keeps level 2 locked, 10 opens it and 14 also shows level 1's star; level 3
        // stays locked in every case because level 2 has no score.
        OceanLevels(score);

        Assert.Equal(score + "/14", Play.Text("score1"));
        Assert.Equal(nextLocked, Play.Shown("lock2"));
        Assert.Equal(!nextLocked, Play.Get<tk2dButton>("Sprite2").enabled);
        Assert.Equal(star, Play.Shown("star1"));
        Assert.True(Play.Shown("lock3"));
    }

    [Fact]
    public void ChoosingALevelSavesItAndLoadsTheGameAfterFiveSeconds()
    {
        OceanLevels(10);
        // Level 3 is locked, so nothing is saved and levelNumberSelected reads 0.
        Play.Run("click Sprite3");
        Assert.Equal(0, PlayerPrefs.GetInt("levelNumberSelected"));

        // Level 2 is open; choosing it saves Ocean, 2 and the game scene's name, then loads that
        // scene five seconds later.
        Play.Run("click Sprite2");
        Assert.True(Play.Shown("loadingScreen"));
        Assert.Equal("Ocean", PlayerPrefs.GetString("levelNameSelected"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelNumberSelected"));
        Assert.Equal("5yroldstest", PlayerPrefs.GetString("currentLevel"));
        Assert.False(Play.Prints("== scene 5yroldstest", "wait 4.8"));
        Assert.True(Play.Prints("== scene 5yroldstest", "wait 0.2"));
    }

    [Fact]
    public void BackReturnsToThePacksAndEscapeFromThereToTheStartMenu()
    {
        OceanLevels();
        Play.Run("click BackBtn");
        Assert.True(Play.Shown("pack0"));
        Assert.False(Play.Shown("levelPack"));

        // Escape from the pack list leaves for StartMenu.
        Assert.True(Play.Prints("== scene StartMenu", "key Escape"));
    }

    [Fact]
    public void BuyingStarsIsRefusedUnpaidAndAddsFiftyWhenPaid()
    {
        Play.Start("LevelSelectScreen");
        Assert.True(Play.Prints("billing: buy50stars not purchased", "click tip"));
        Assert.Equal(0, PlayerPrefs.GetInt("starcount"));

        // SetPaid(false) comes right after the click, before any assert, so a failing assert
        // cannot leave the paid state on.
        GameBillingManagerExample.SetPaid(true);
        Play.Run("click tip");
        GameBillingManagerExample.SetPaid(false);
        Assert.Equal(50, PlayerPrefs.GetInt("starcount"));
        Assert.Equal("X 50", Play.Text("starCount"));
    }

    [Fact]
    public void DebugKeysSetStarsAndClearSavedValues()
    {
        // N sets the star balance to 10 and M to 0; B clears the saved values, so firstTime reads
        // 0 after the pack is opened.
        Play.Start("LevelSelectScreen", "key N");
        Assert.Equal(10, PlayerPrefs.GetInt("starcount"));
        Play.Run("key M");
        Assert.Equal(0, PlayerPrefs.GetInt("starcount"));
        Play.Run("click pack0", "key B");
        Assert.Equal(0, PlayerPrefs.GetInt("firstTime"));
    }
}
