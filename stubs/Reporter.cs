// Stand-in for the in-game log viewer: there is no screen to draw on, so a draw is only counted.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public int drawCount;

    public void OnGUIDraw()
    {
        drawCount++;
    }
}
