/*
 * Runs an on-screen feedback form with name, email, age and feedback fields. Tapping a field
 * button hides its placeholder, clears the shared typing buffer and flags that field as the one
 * receiving input. Key presses reaching DoSomething append the key object's name to the buffer and
 * copy it into the flagged field, and delWord removes the last character. sendBtn puts the four
 * fields plus device model and OS into a mailto link, opens it and hides the form.
 */
using UnityEngine;

public class feedbackManager : MonoBehaviour {

    public Transform baseHolder2;
    public tk2dTextMesh feedbackTextBoxObject;
    public Vector3 baseHolder2StartPos;
    public int textLength;
    public int tempLength;
    public Vector3 baseHolder2LastPos;
    public bool keyboardclosedBool;
    public bool moveUpOnce;
    public GameObject feedbackTextInputObj;
    public GameObject feedbackTextInputObjSelected;

    public tk2dTextMesh nameText;
    public tk2dTextMesh emailText;
    public tk2dTextMesh feedbackText;
    public tk2dTextMesh ageText;

    public tk2dTextMesh nameTextStartText;
    public tk2dTextMesh emailTextStartText;
    public tk2dTextMesh feedbackTextStartText;
    public tk2dTextMesh ageTextStartText;

    /// <summary>
    /// One buffer serves all fields, so switching fields starts the new one from empty. Text
    /// already shown in a field stays until new typing replaces it.
    /// </summary>
    public string typingtext = "";

    public bool nameBtnB;
    public bool emailBtnB;
    public bool feedbackBtnB;
    public bool ageBtnB;

	// Use this for initialization
	void Start () {
        baseHolder2StartPos = baseHolder2.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// thingThatCalledMe is the pressed key, and its GameObject name is the text added, so a key
    /// named "a" appends "a".
    /// </summary>
    private void DoSomething(tk2dUIItem thingThatCalledMe)
    {
        typingtext += thingThatCalledMe.gameObject.name;

        Debug.Log(typingtext);

        if (nameBtnB)
        {
            nameText.text = typingtext;
        }
        if (emailBtnB)
        {
            emailText.text = typingtext;
        }
        if (feedbackBtnB)
        {
            feedbackText.text = typingtext;
        }
        if (ageBtnB)
        {
            ageText.text = typingtext;
        }
    }
    public void delWord()
    {
        if (typingtext.Length > 0)
        {
            typingtext = typingtext.Remove(typingtext.Length - 1);

            if (nameBtnB)
            {
                nameText.text = typingtext;
            }
            if (emailBtnB)
            {
                emailText.text = typingtext;
            }
            if (feedbackBtnB)
            {
                feedbackText.text = typingtext;
            }
            if (ageBtnB)
            {
                ageText.text = typingtext;
            }
        }
    }
    /// <summary>
    /// Clears the buffer and all four field flags. With no flag set, typing still grows the buffer
    /// but shows nowhere.
    /// </summary>
    public void resetAllBool()
    {
        typingtext = string.Empty;

        nameBtnB = false;
        emailBtnB = false;
        feedbackBtnB = false;
        ageBtnB = false;
    }
    public void nameBtn()
    {
        nameTextStartText.gameObject.SetActive(false);
        resetAllBool();
        nameBtnB = true;
    }
    public void emailBtn()
    {
        emailTextStartText.gameObject.SetActive(false);
        resetAllBool();
        emailBtnB = true;
    }
    public void feedbackBtn()
    {
        feedbackTextStartText.gameObject.SetActive(false);
        resetAllBool();
        feedbackBtnB = true;
    }
    public void ageBtn()
    {
        ageTextStartText.gameObject.SetActive(false);
        resetAllBool();
        ageBtnB = true;
    }
    public void backBtn()
    {

    }

    public void sendBtn()
    {
        string email = "feedback@studio.example";
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");
        string body = MyEscapeURL("Name: " + nameText.text + "\n\nEmail: " + emailText.text + "\n\nAge: " + ageText.text + "\n\nFeedback: " + feedbackText.text + "\n\n\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        gameObject.SetActive(false);
    }

    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    

    public void restoreLastPos()
    {
        baseHolder2.position = baseHolder2LastPos;
        keyboardclosedBool = false;
    }

    /// <summary>
    /// Returns the form to the position captured in Start.
    /// </summary>
    public void keyboardclosed()
    {
        Debug.Log("keyboardclosed");
        baseHolder2.position = baseHolder2StartPos;
    }

    public void resetmoveup()
    {
        moveUpOnce = false;
    }
}
