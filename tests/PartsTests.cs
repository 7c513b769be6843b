/*
 * Check small parts of the StartMenu scene: a spinning star, two swinging lights, the age keys, a
 * hint and the log viewer. The assembly attribute below turns off parallel runs for the whole test
 * project, since PlayerPrefs keeps its values in one static dictionary that tests running at once
 * would share.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartsTests
{
    [Fact]
    public void RotateSpinsTheStarAroundY()
    {
        Play.Start("StartMenu", "wait 1");

        // About 100 degrees after one second of 30 frames.
        Assert.InRange(Play.Get<Transform>("star").eulerAngles.y, 95f, 105f);
    }

    [Fact]
    public void LightsSwingOppositeWaysAndBack()
    {
        Play.Start("StartMenu", "wait 2");
        // After 2 s the left light is near -20 degrees and the right near +20; after 2 s more the
        // left is back near 0.
        float left = Play.Get<Transform>("lightLeft").eulerAngles.z;
        Assert.InRange(left, -21f, -19f);
        Assert.InRange(Play.Get<Transform>("lightRight").eulerAngles.z, 19f, 21f);

        Play.Run("wait 2");
        Assert.InRange(Play.Get<Transform>("lightLeft").eulerAngles.z, -1f, 1f);
    }

    [Fact]
    public void FindObjRoutesTheAgeKeysToTheMainCamera()
    {
        Play.Start("StartMenu", "click ageKeys/3");

        Assert.Same(GameObject.FindGameObjectWithTag("MainCamera"), Play.Get<tk2dUIItem>("ageKeys/3").sendMessageTarget);
        Assert.Equal("3", Play.Text("ageText"));
    }

    [Fact]
    public void TappedHintHidesItself()
    {
        Play.Start("StartMenu", "click hint");

        Assert.False(Play.Shown("hint"));
    }

    [Fact]
    public void ReporterGuiDrawsTheLogViewerEachFrame()
    {
        Play.Start("StartMenu");
        int drawn = Play.Get<Reporter>("reporter").drawCount;

        Play.Run("wait 1");

        // One draw per frame: a second at the fixed 1/30 s step is 30 frames.
        Assert.Equal(drawn + 30, Play.Get<Reporter>("reporter").drawCount);
    }
}
