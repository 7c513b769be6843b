/*
 * Gives a text label a hit effect. blink turns the label red and lifts its holder by 0.15, and a
 * timer lowers it again after 0.2 seconds. Update then fades green and blue back up toward white.
 */
using UnityEngine;

public class colorFade : MonoBehaviour {

    public Transform textColor;

    private bool fadeColorBool = false;

	// Use this for initialization
	void Start () {
        textColor = transform.GetChild(0).FindChild("TextW");
	}
	
	// Update is called once per frame
	void Update () {

        if (fadeColorBool)
        {
            // Green and blue rise by one per second, so red to white takes about a second. Once
            // green reaches 1 the fade stops, though fadeColorBool stays true.
            if (textColor.GetComponent<tk2dTextMesh>().color.g < 1)
            {
                float tempColorG = textColor.GetComponent<tk2dTextMesh>().color.g;
                float tempColorB = textColor.GetComponent<tk2dTextMesh>().color.b;
                tempColorG += Time.deltaTime;
                tempColorB += Time.deltaTime;

                textColor.GetComponent<tk2dTextMesh>().color = new Color(1, tempColorG, tempColorB);

            }
        }
	}

    public void blink()
    {
        textColor.GetComponent<tk2dTextMesh>().color = new Color(1, 0, 0);
        fadeColorBool = true;
        transform.GetChild(0).localPosition = new Vector3(transform.GetChild(0).localPosition.x, transform.GetChild(0).localPosition.y + 0.15f, transform.GetChild(0).localPosition.z);
        Invoke("resetPos", 0.2f);
    }

    public void resetPos()
    {
        transform.GetChild(0).localPosition = new Vector3(transform.GetChild(0).localPosition.x, transform.GetChild(0).localPosition.y - 0.15f, transform.GetChild(0).localPosition.z);
    }
}
