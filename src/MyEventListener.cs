using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards a key click as its letter to the main camera's "alphabets" handler; a second click
/// within 1.5 seconds counts as a double click and sends nothing.
/// </summary>
public class MyEventListener : MonoBehaviour, IPointerClickHandler
{
    private float clickTime = 0f;
    public bool onClick = true;
    public bool onDoubleClick = false;
    public GameObject mainCam;

	public string inputValue;

	// Use this for initialization
	public void Start () {
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");
	}


    public void OnPointerClick(PointerEventData data)
    {
        int clickCount = 1;

        // calculate the time interval between OnPointerClick calls.
        float clickPeriod = data.clickTime - this.clickTime;
        // The lower bound excludes the very first click, when clickTime still holds 0, from being
        // read as a double click.
        if (clickPeriod < 1.5 && clickPeriod > 0)
        {
            // it is regarded as double click if time interval less than 1.5 seconds.
            clickCount = 2;
        }
        this.clickTime = data.clickTime;

        // now do the single or double click process according to the parameter setting
        if (onClick && clickCount == 1)
        {
			mainCam.SendMessage("alphabets",inputValue);
			Debug.Log ("------------");
         
        }
        if (onDoubleClick && clickCount == 2)
        {
          

        }
    }

	
}
