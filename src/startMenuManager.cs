/*
 * Runs the start menu. On start it begins analytics tracking, hides the age prompt once answered,
 * plays the welcome clip once per session and places the announcer tick from the saved setting.
 * Update fades the rate-app text in and handles the back key, and other methods open store pages,
 * the feedback and info windows and the quit dialog. The age prompt has its own keypad:
 * DoSomething appends key names to the age text, and sendAgeBtn mails it with device details.
 * PlayerPrefs keeps the welcome, age-prompt and announcer flags between runs.
 */
using UnityEngine;
using System.Collections;

public class startMenuManager : MonoBehaviour {

	public GameObject loadingScreen;

    public AudioClip clip1;
    public AudioClip clip2;

    public GameObject ADS;
    public tk2dTextMesh rateApp;

    public bool alphaFade;

    public GameObject closeMenu;

    public int clueCountStart;

    private int starcountcheck1;

    public GameObject feedbackWindow;

    public tk2dTextMesh ageText;

    public GameObject ageRequestWindow;

    public GameObject infoScreen;
    public GameObject tickImg;

    public int announcerAudioValue = 0;

    IEnumerator PlayAfter(float waitTime)
    {
        // The flag is also set in Start as soon as this is queued, so a second Start during the
        // wait does not queue the clip again.
        yield return new WaitForSeconds(waitTime);
        AudioSource.PlayClipAtPoint(clip2, transform.position);
        PlayerPrefs.SetInt("welcomeClip", 1);
    }

    void Start()
    {

        SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();

        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("Home Screen");
        SA_Singleton<AndroidGoogleAnalytics>.instance.EnableAdvertisingIdCollection(true);

        if (PlayerPrefs.GetInt("agerequestwindow") == 1)
        {
            ageRequestWindow.SetActive(false);
        }

        // welcomeClip goes back to 0 on pause and on quit, so the clip plays again the next time
        // this scene starts after either.
        if (PlayerPrefs.GetInt("welcomeClip") == 0)
        {
            StartCoroutine("PlayAfter", 1f);
            PlayerPrefs.SetInt("welcomeClip", 1);            
        }

        // announcerVolume values: 2 puts the tick at x 0.262, 1 puts it at 0.038, and 0 (never
        // set) leaves it where the scene placed it.
        if (PlayerPrefs.GetInt("announcerVolume") == 2)
        {
            tickImg.transform.localPosition = new Vector3(0.262f, -0.125f, -1.16f);
            announcerAudioValue = 2;
        }

        if (PlayerPrefs.GetInt("announcerVolume") == 1)
        {
            tickImg.transform.localPosition = new Vector3(0.038f, -0.125f, -1.16f);
            announcerAudioValue = 1;
        }
        // With a saved setting of 2, clip1 plays on entry.
        if (announcerAudioValue == 2 || announcerAudioValue == 5)
        {
            AudioSource.PlayClipAtPoint(clip1, transform.position);
        }
    }

    void Update()
    {
        // On the first frame the text's alpha is set to 0. On the next frame the flag turns on and
        // alpha climbs 0.5 per second, so the fade-in takes about two seconds. The flag then
        // clears, alpha drops back to 0 and the cycle repeats. A null rateApp skips the fade.
        if (rateApp != null && rateApp.color.a > 0 && alphaFade == false)
        {
            Color tempColor = rateApp.color;
            tempColor.a = 0;
            rateApp.color = tempColor;
        }
        else
        {
            alphaFade = true;
        }

        if (alphaFade && rateApp != null)
        {
            Color tempColor = rateApp.color;
            tempColor.a += 0.5f * Time.deltaTime;
            rateApp.color = tempColor;

            if (rateApp.color.a >= 1) { alphaFade = false; }

        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            closeMenu.SetActive(true);
        }

        // H wipes every saved key, including the flags this menu reads on start.
        if (Input.GetKeyDown(KeyCode.H))
        {
            PlayerPrefs.DeleteAll();
        }

    }

    public void removeads()
    {
    }

    void startGame()
    {
        Application.LoadLevel(1);
    }
    void quitGameYes()
    {
        Application.Quit();
    }
    void quitGameNo()
    {
        closeMenu.SetActive(false);
    }
    public void openFeedback()
    {
        feedbackWindow.SetActive(true);
    }
    public void closeFeedback()
    {
        feedbackWindow.SetActive(false);
    }
    void pix(){
	    Application.OpenURL("market://details?id=com.example.picturepuzzle");
	}
	void ga(){
	    Application.OpenURL("market://details?id=com.example.archergame");
	}
	public void cardriving(){
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("People Click H&S App Icon from H&S-ME");
        Application.OpenURL("market://details?id=com.example.wordgame");
	}
	public void cardriving1(){
	}
	void openRateUs(){
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("People Click RATE BTN App Icon from H&S-ME");
        Application.OpenURL("market://details?id=com.example.wordgamemovies");
	}

    void rate()
    {
        Application.OpenURL("market://details?id=com.example.wordgame");
    }
    void OnApplicationPause()
    {
        print("paused!");
        PlayerPrefs.SetInt("welcomeClip", 0);
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("welcomeClip", 0);
    }

    public void closeAgeRequest()
    {
        PlayerPrefs.SetInt("agerequestwindow", 1);
        ageRequestWindow.SetActive(false);
    }

    public void sendAgeBtn()
    {
        // The prompt is saved as answered before the mail link opens, so it stays hidden on later
        // starts even if no mail is sent.
        PlayerPrefs.SetInt("agerequestwindow", 1);
        ageRequestWindow.SetActive(false);

        string email = "feedback@studio.example";
        string subject = MyEscapeURL("MY AGE FOR LEVELS/CONTENTGENERATION/SUGGESTION");
        string body = MyEscapeURL("Age: " + ageText.text + "\n\n\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    private void DoSomething(tk2dUIItem thingThatCalledMe)
    {
        Debug.Log(thingThatCalledMe.name);
        ageText.text += thingThatCalledMe.gameObject.name;
    }

    public void delWord()
    {
        Debug.Log(ageText.text.Length);
        if (ageText.text.Length > 0)
        {
            // Cuts at the trimmed length minus one, so trailing spaces go along with the last
            // visible character. For example, "25 " has trimmed length 2, so Remove(1) leaves "2".
            ageText.text = ageText.text.Remove(ageText.text.Trim().Length - 1);
        }
    }

    public void updateAnnouncerAudio()
    {
        // Toggles between 1 and 2. From 0, meaning never set, the first press picks 2.
        if (announcerAudioValue == 2)
        {
            announcerAudioValue = 1;
            tickImg.transform.localPosition = new Vector3(0.038f, -0.125f, -1.16f); 
            PlayerPrefs.SetInt("announcerVolume", 1);
        }
        else
        {
            announcerAudioValue = 2;
            tickImg.transform.localPosition = new Vector3(0.262f, -0.125f, -1.16f); 
            PlayerPrefs.SetInt("announcerVolume", 2);
        }
        
    }

    public void closeInfoScreen()
    {
        infoScreen.SetActive(false);
    }

    public void openInfoScreen()
    {
        infoScreen.SetActive(true);
        // The tick is placed from the saved value each time the screen opens. With nothing saved
        // it stays where it was.
        if (PlayerPrefs.GetInt("announcerVolume") == 1)
        {
            tickImg.transform.localPosition = new Vector3(0.038f, -0.125f, -1.16f); 
        }
        if (PlayerPrefs.GetInt("announcerVolume") == 2)
        {
            tickImg.transform.localPosition = new Vector3(0.262f, -0.125f, -1.16f); 
        }
    }
}
