/*
 * Loads the topic select scene, saves Ocean scores for each level, picks the Ocean topic, and
 * checks what the level menu then shows: scores, locks, stars, enabled buttons and its slide-in.
 * One test plays an Ocean level to the end, and the others check the back button and the debug
 * keys.
 */
using UnityEngine;
using Xunit;

public class TopicTests
{
    private static void OceanTopic(params int[] scores)
    {
        Play.Start("TopicSelect");
        for (int i = 0; i < scores.Length; i++)
        {
            // Score keys are numbered from 1, so the first score given is stored for level 1.
            PlayerPrefs.SetInt("OceanCorrectAnswerCount" + (i + 1), scores[i]);
        }
        Play.Run("click topicOcean");
    }

    [Theory]
    [InlineData(9, true, false)]
    [InlineData(10, false, false)]
    [InlineData(14, false, true)]
    public void PickingATopicShowsScoresOpensTheNextLevelAtTenAndSlidesIn(int score, bool nextLocked, bool star)
    {
        // Out of 14, a score of 9 keeps level 2 locked, 10 unlocks it, and 14 also shows level 1's
        // star.
        OceanTopic(score);

        Assert.False(Play.Shown("GameObjectModeSelect"));
        Assert.False(Play.Shown("Sprite16"));
        Assert.Equal(score + "/14", Play.Text("score1"));
        Assert.Equal(nextLocked, Play.Shown("lock2"));
        Assert.Equal(!nextLocked, Play.Get<tk2dButton>("Sprite2").enabled);
        Assert.Equal(star, Play.Shown("star1"));
        // No score is saved for level 2, so level 3 stays locked whatever level 1 scored.
        Assert.True(Play.Shown("lock3"));
        Play.Run("wait 1");
        Assert.Equal(0f, Play.Get<Transform>("newLevelSelectMenu").position.x);
    }

    [Fact]
    public void TopicLevelPlaysInTheTopicSceneAndRetryReloadsIt()
    {
        OceanTopic();
        Assert.True(Play.Prints("== scene Ocean", "click Sprite1"));
        Assert.Equal("fish", ((GameSceneManager)Play.Manager()).wordString[0]);

        // All 14 words are submitted correctly, so the stored level 1 score becomes 14.
        Play.Finish(14);
        Assert.Equal(14, PlayerPrefs.GetInt("OceanCorrectAnswerCount1"));
        Assert.True(Play.Prints("== scene Ocean", "click retryLevel"));
    }

    [Fact]
    public void BackRelocksEveryLevel()
    {
        OceanTopic(14, 14);
        Play.Run("click newLevelBackBtn");

        Assert.False(Play.Shown("lock1"));
        Assert.True(Play.Shown("lock2"));
        Assert.True(Play.Shown("lock3"));
        Assert.False(Play.Shown("star1"));
        Assert.False(Play.Get<tk2dButton>("Sprite1").enabled);
    }

    [Fact]
    public void DebugKeysWriteScoresRelockAndClearSavedValues()
    {
        OceanTopic(10);
        // F1 and F6 save 14 for levels 1 and 25, and O brings back the level 2 lock even though
        // level 1 had scored 10.
        Play.Run("key F1", "key F6", "key O");
        Assert.Equal(14, PlayerPrefs.GetInt("OceanCorrectAnswerCount1"));
        Assert.Equal(14, PlayerPrefs.GetInt("OceanCorrectAnswerCount25"));
        Assert.True(Play.Shown("lock2"));

        Play.Run("key P");
        Assert.Equal(0, PlayerPrefs.GetInt("OceanCorrectAnswerCount1"));
    }
}
