// Stand-in for the 2D Toolkit (tk2d) renderer and UI kit: keeps what the scripts set and clicks as
// the kit does; nothing is drawn. A plain stand-in, not a rebuild.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public int maxChars = 100;
    public Color color = new Color(1, 1, 1);

    public void Commit()
    {
    }
}

public class tk2dSpriteCollectionData : Object
{
}

public class tk2dSprite : MonoBehaviour
{
    public string spriteName = "";
    public tk2dSpriteCollectionData collection;

    public void SetSprite(string newSpriteName)
    {
        spriteName = newSpriteName;
    }

    public void SetSprite(tk2dSpriteCollectionData newCollection, string newSpriteName)
    {
        collection = newCollection;
        spriteName = newSpriteName;
    }
}

public class tk2dUITextInput : MonoBehaviour
{
    public string Text = "";
}

public class tk2dUISoundItem : MonoBehaviour
{
    public float audioVolume = 1;
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    /// <summary>A click sends the method to the target with this item.</summary>
    public void SimulateClick()
    {
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
        {
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
        }
    }
}

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    /// <summary>A click sends the message to the target only while the button is enabled.</summary>
    public void SimulateClick()
    {
        if (enabled && targetObject != null && messageName != "")
        {
            targetObject.SendMessage(messageName);
        }
    }
}
