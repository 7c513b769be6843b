using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartsTests
{
    [Fact]
    public void FindObjRoutesTheItemAndTheButtonToTheMainCamera()
    {
        PlayerLoop.SceneBuilder = name => () => { };
        PlayerLoop.Load("empty");
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        GameObject key = new GameObject("7");
        tk2dUIItem item = key.AddComponent<tk2dUIItem>();
        tk2dButton button = key.AddComponent<tk2dButton>();
        key.AddComponent<findObj>();

        PlayerLoop.Frame();

        Assert.Same(camera, item.sendMessageTarget);
        Assert.Same(camera, button.targetObject);
    }
}
