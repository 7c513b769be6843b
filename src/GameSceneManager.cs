/*
 * Runs one spelling round of 14 words: it loads each word, its meaning and its spoken clip, plays
 * the clip, and checks what the player types on an on-screen keyboard. Keyboard buttons append
 * letters through DoSomething or alphabets, deleteWord trims them, and selectWord scores the
 * entry, fills the matching row of the game-over table, advances currentWordCounter and plays the
 * next clip. clueBtn shows the next word's letter count and types out its meaning through
 * incClueText. When the counter reaches 15, levelComplete saves the best score and star in
 * PlayerPrefs and shows the result screen, while the menu handlers load other scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameSceneManager : MonoBehaviour {

    public GameObject keyboardRef;
    public GameObject loadingScene;
    /// <summary>
    /// Per-word tick or cross markers, indexed by currentWordCounter - 1 like every per-word array
    /// here, so each needs at least 14 entries.
    /// </summary>
    public tk2dSprite[] correctWrongUIarray;
    public int totalWordsCompleted;
    
	/// <summary>
	/// Parallel arrays of the 14 words where clip, spelling and meaning share an index; when
	/// newLevelType is set Start overwrites them from Resources, otherwise their inspector values
	/// are used.
	/// </summary>
	public AudioClip[] wordAudio;
	public string[] wordString;
	public string[] wordMeaningString;
    public TextAsset PrnFile22;

    public tk2dTextMesh[] gameOverScreenUserWords;
    public tk2dTextMesh[] gameOverScreenCorrectWords;
    public tk2dTextMesh[] gameOverScreenWordMeaning;
    public tk2dSprite[] gameOverScreenCorrectWrongIndicator;

    private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    List<AudioClip[]> iList = new List<AudioClip[]>();
    List<string[]> iWordString = new List<string[]>();
    List<string[]> iWordMeaning = new List<string[]>();

	public tk2dUITextInput textMesh;
	public tk2dTextMesh currentWordCountIndicator;
    /// <summary>
    /// 1-based index of the word in play: 1 to 14 while playing and 15 once all are answered, which
    /// is the value every "&lt; 15" guard tests.
    /// </summary>
    public int currentWordCounter;
    public int totalCorrectAnswers = 0;
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so this is 0 to 13.
    /// </summary>
    public int randomNumToCheerUser;

    /// <summary>
    /// Entry per word as typed; selectWord stores it without lowercasing, while the game-over row
    /// shows the lowercased form.
    /// </summary>
    public string[] userInputWord;
    public AudioClip correctAnswerSound;
    public AudioClip wrongAnswerSound;
    public AudioClip levelCompleteSound;

    public GameObject gameOverScreen;
    public GameObject LevelClearedText;
    public GameObject LevelFailedText;
    public GameObject nextLevelButton;
    /// <summary>
    /// Set once levelComplete has run, so later submits at counter 15 do not save or show results
    /// again.
    /// </summary>
    bool updateGameOver;
    public tk2dTextMesh gameOverScreenCorrectAnswerCount;

    public GameObject ADS;

    public string currentLevel;
    public int currentLevelINT;
    public GameObject backBtnObject;
    public GameObject homeBtnObject;
    public GameObject clueText;
    /// <summary>
    /// Fractional reveal position for incClueText; clueBtn resets it to 0 for each new clue.
    /// </summary>
    public float temp;
    /// <summary>
    /// Mirrors PlayerPrefs "globalClueCount", where a missing key reads as 0.
    /// </summary>
    public int globalClueCount;
    public GameObject globalClueCountText;
    public bool clueCountDecreaseBool;
    public int levelNum;
    /// <summary>
    /// Chooses whether Start loads word data from Resources using the level selection saved in
    /// PlayerPrefs.
    /// </summary>
    public bool newLevelType;
    public int receivedLevelNum;
    public string receivedLevelName;
    public int receivedPackNumber;
    GoogleMobileAdBanner banner1;
    public GameObject letterCountClueText;
    public tk2dSpriteCollectionData newUIcollection;
	// Use this for initialization
	void Start () {
        // Lowers the click volume of every keyboard key; each child must carry a tk2dUISoundItem,
        // or GetComponent returns null and this line throws.
        for (int i = 0; i < keyboardRef.transform.childCount; i++)
        {
            keyboardRef.transform.GetChild(i).GetComponent<tk2dUISoundItem>().audioVolume = 0.1f;
        }

        letterCountClueText = GameObject.FindGameObjectWithTag("letterCountClue");
        globalClueCount = PlayerPrefs.GetInt("globalClueCount");
        clueCountDecreaseBool = true;
        clueText = GameObject.FindGameObjectWithTag("clueText");
        globalClueCountText = GameObject.FindGameObjectWithTag("clueCount");
        // A single space with maxChars 1 blanks the clue until clueBtn fills it.
        clueText.GetComponent<tk2dTextMesh>().text = " ";
        clueText.GetComponent<tk2dTextMesh>().maxChars = 1;

		currentLevel = PlayerPrefs.GetString("currentLevel");
		currentLevelINT = PlayerPrefs.GetInt("currentLevelINT");
		currentWordCounter = 1;

        randomNumToCheerUser = Random.Range(0, 14);

        SA_Singleton<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
        SA_Singleton<AndroidAdMobController>.instance.AddKeyword("spelling game word");
        SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(false);

        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Current Opened Level", currentLevel, "label");
        banner1 = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.UpperCenter,GADBannerSize.SMART_BANNER);
        banner1.Show();
        if (newLevelType)
        {
            receivedLevelNum = PlayerPrefs.GetInt("levelNumberSelected");
            receivedLevelName = PlayerPrefs.GetString("levelNameSelected");
            receivedPackNumber = PlayerPrefs.GetInt("packNumber");
            Debug.Log(receivedLevelNum + "---" + receivedLevelName + "---" + receivedPackNumber);
            // For pack 2, level name " Foo " and level 3 this gives MoviePack2/Foo/L3/Fooname; the
            // meaning path ends in meaning, and each clip loads from the same folder under its
            // trimmed word.
            string iLevelPath = "MoviePack" + receivedPackNumber + "/" + receivedLevelName.Trim() + "/" + "L" + receivedLevelNum.ToString() + "/" + receivedLevelName.Trim() + "name";
            string iMeaningPath = "MoviePack" + receivedPackNumber + "/" + receivedLevelName.Trim() + "/" + "L" + receivedLevelNum.ToString() + "/" + receivedLevelName.Trim() + "meaning";
            TextAsset iLevelPrn = Resources.Load(iLevelPath) as TextAsset;
            TextAsset iMeaningPrn = Resources.Load(iMeaningPath) as TextAsset;
            // Lines are split on '\n' only, so Windows line ends leave '\r' on each entry, which
            // the later Trim calls remove; a file with fewer than 14 lines makes the copy loop
            // throw.
            var iLevelPrnByLine = iLevelPrn.ToString().Split('\n');
            var iMeaningPrnByLine = iMeaningPrn.ToString().Split('\n');
            for (int i = 0; i < 14; i++)
            {
                wordString[i] = iLevelPrnByLine[i];
                wordMeaningString[i] = iMeaningPrnByLine[i];
            } 
            for (int m = 0; m < 14; m++)
            {
                string iWordPath = "MoviePack" + receivedPackNumber + "/" + receivedLevelName.Trim() + "/" + "L" + receivedLevelNum.ToString() + "/" + wordString[m].Trim();
                wordAudio[m] = Resources.Load(iWordPath) as AudioClip;
            }
        }
        // Plays the first word's clip after half a second.
        StartCoroutine("playAudioClip");

        // Shows the clue for word 1 before any input.
        clueBtn();
        // Preloads the interstitial that levelComplete and homeBtnYes show.
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }

    public void tip()
    {
        GameBillingManagerExample.purchase("buy50stars");
    }

	// Update is called once per frame
	void Update () {

        // Opens the back confirmation only while the results screen is hidden.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!gameOverScreen.activeSelf)
            {
                backBtnObject.SetActive(true);
               
            }
        }
        // RightShift and LeftShift score the current word as right or wrong without typed input;
        // neither plays the next clip nor shows results.
        if (Input.GetKeyDown(KeyCode.RightShift) && currentWordCounter < 15)
        {
            testCorrectAnswer();
        }
        if (Input.GetKeyDown(KeyCode.LeftShift) && currentWordCounter < 15)
        {
            testWrongAnswer();
        }
        // X sets the stored clue count to 5; B erases all PlayerPrefs, scores and stars included.
        if (Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.SetInt("globalClueCount", 5);
            globalClueCount = PlayerPrefs.GetInt("globalClueCount");
            globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            PlayerPrefs.DeleteAll();
        }
        
    }

    IEnumerator playAudioClip()
    {
        // The counter is read after the wait, so when selectWord starts this and then increments,
        // the clip played is the next word's: at counter 3 it plays wordAudio[3], word 4.
        yield return new WaitForSeconds(.5f);
        if (currentWordCounter < 15)
        {
            AudioSource.PlayClipAtPoint(wordAudio[currentWordCounter - 1], transform.position);
        }
    }

    /// <summary>
    /// Marks the current word correct and counts it, then advances the counter, updating the
    /// indicator only while words remain.
    /// </summary>
    void testCorrectAnswer()
    {
        //to update gameOverscreen with the actual words.
        gameOverScreenUserWords[currentWordCounter - 1].text = userInputWord[currentWordCounter - 1];
        gameOverScreenCorrectWords[currentWordCounter - 1].text = wordString[currentWordCounter - 1];
        gameOverScreenWordMeaning[currentWordCounter - 1].text = wordMeaningString[currentWordCounter - 1];
        userInputWord[currentWordCounter - 1] = wordString[currentWordCounter - 1];

        correctWrongUIarray[currentWordCounter-1].SetSprite("tick");
        gameOverScreenCorrectWrongIndicator[currentWordCounter - 1].SetSprite("tick");
        correctWrongUIarray[currentWordCounter-1].gameObject.SetActive(true);
        textMesh.Text = string.Empty;
        totalCorrectAnswers++;
        AudioSource.PlayClipAtPoint(correctAnswerSound, transform.position, 0.1f);
        currentWordCounter++;
        if (currentWordCounter < 15)
        {
            currentWordCountIndicator.text = currentWordCounter.ToString();
        }
                
    }
    /// <summary>
    /// Like testCorrectAnswer but uses the cross sprite from newUIcollection and adds no score.
    /// </summary>
    void testWrongAnswer()
    {
        //to update gameOverscreen with the actual words.
        gameOverScreenUserWords[currentWordCounter - 1].text = userInputWord[currentWordCounter - 1];
        gameOverScreenCorrectWords[currentWordCounter - 1].text = wordString[currentWordCounter - 1];
        gameOverScreenWordMeaning[currentWordCounter - 1].text = wordMeaningString[currentWordCounter - 1];

        gameOverScreenCorrectWrongIndicator[currentWordCounter - 1].SetSprite(newUIcollection, "wrongt2");
        correctWrongUIarray[currentWordCounter-1].SetSprite(newUIcollection, "wrongt2");
        correctWrongUIarray[currentWordCounter-1].gameObject.SetActive(true);
        textMesh.Text = string.Empty;
        AudioSource.PlayClipAtPoint(wrongAnswerSound, transform.position, 0.1f);
        currentWordCounter++;
        if (currentWordCounter < 15)
        {
            currentWordCountIndicator.text = currentWordCounter.ToString();
        } 
    }

	/// <summary>
	/// Submit handler: with an empty entry or all 14 words done, scoring is skipped, but the end
	/// check and counter text below still run.
	/// </summary>
	private void selectWord(){
        // Requests a new banner ad on every submit.
        banner1.Refresh();
        if (currentWordCounter < 15 && textMesh.Text.Length > 0) {
            clueCountDecreaseBool = true;
            clueText.GetComponent<tk2dTextMesh>().text = " ";
            clueText.GetComponent<tk2dTextMesh>().maxChars = 1;
            gameOverScreenUserWords[currentWordCounter - 1].text = textMesh.Text.ToLower();
            gameOverScreenCorrectWords[currentWordCounter - 1].text = wordString[currentWordCounter - 1];
            gameOverScreenWordMeaning[currentWordCounter - 1].text = wordMeaningString[currentWordCounter - 1];
            userInputWord[currentWordCounter - 1] = textMesh.Text;
            // The input is lowercased and the stored word trimmed before an exact comparison, so
            // "CAT" typed for a stored "cat\r" matches.
            if (wordString[currentWordCounter - 1].Trim() == textMesh.Text.ToLower())
            {
                gameOverScreenCorrectWrongIndicator[currentWordCounter - 1].SetSprite("tick");
                correctWrongUIarray[currentWordCounter-1].SetSprite("tick");
                correctWrongUIarray[currentWordCounter-1].gameObject.SetActive(true);
																			
                AudioSource.PlayClipAtPoint(correctAnswerSound, transform.position, 0.2f);
                textMesh.Text = string.Empty;
                totalCorrectAnswers++;
							
            }
            else
            {
                gameOverScreenCorrectWrongIndicator[currentWordCounter - 1].SetSprite(newUIcollection, "wrongt2");
                correctWrongUIarray[currentWordCounter - 1].SetSprite(newUIcollection,"wrongt2");
                correctWrongUIarray[currentWordCounter-1].gameObject.SetActive(true);
                
                textMesh.Text = string.Empty;

                AudioSource.PlayClipAtPoint(wrongAnswerSound, transform.position, 0.2f);
            }
            // Started before the increment; playAudioClip explains why this plays the next word.
            StartCoroutine("playAudioClip");
            currentWordCounter++;
            
        }

        // Reached on the submit that answers word 14; the flag keeps results from being saved
        // twice.
        if (currentWordCounter == 15 && !updateGameOver)
        {
            levelComplete();
            updateGameOver = true;
        }
        // clueBtn indexes by the counter, so it runs only while a word remains.
        if (currentWordCounter <= 14)
        {
            clueBtn();
        }
        currentWordCountIndicator.text = currentWordCounter.ToString() + " / 14";
	}
   
    void levelComplete()
    {
        // Keys built from level name and number, so each level keeps its own best score and star
        // flag.
        string iLevelCorrectAnswerCount = receivedLevelName + "CorrectAnswerCount" + receivedLevelNum.ToString();
        string iLevelStar = receivedLevelName + "LevelStarValue" + receivedLevelNum.ToString();
        Debug.Log(iLevelCorrectAnswerCount);
        // GetInt returns 0 for an absent key, so 0 means no score yet and is overwritten;
        // otherwise the value changes only when matched or beaten, keeping the best: stored 9 with
        // 11 now saves 11, with 7 keeps 9.
        if (PlayerPrefs.GetInt(iLevelCorrectAnswerCount) != 0)
        {
            if (totalCorrectAnswers >= PlayerPrefs.GetInt(iLevelCorrectAnswerCount))
            {
                PlayerPrefs.SetInt(iLevelCorrectAnswerCount, totalCorrectAnswers);
            }
        }
        else
        {
            PlayerPrefs.SetInt(iLevelCorrectAnswerCount, totalCorrectAnswers);
        }
        // Ten of 14 clears the level, and the next-level button appears only below level 25.
        if (totalCorrectAnswers >= 10)
        {
            LevelClearedText.SetActive(true);
            LevelFailedText.SetActive(false);
            if (receivedLevelNum < 25)
            {
                nextLevelButton.SetActive(true);
            }

        }
        else
        {
            LevelClearedText.SetActive(false);
            LevelFailedText.SetActive(true);
            nextLevelButton.SetActive(false);

        }
        // A perfect 14 adds one to the global star count, once per level, because the flag is then
        // 1.
        if (totalCorrectAnswers>=14 && PlayerPrefs.GetInt(iLevelStar) == 0)
        {
            int stars = PlayerPrefs.GetInt("starcount");
            stars++;
            PlayerPrefs.SetInt("starcount", stars);
            PlayerPrefs.SetInt(iLevelStar, 1);
        }
        gameOverScreenCorrectAnswerCount.text = totalCorrectAnswers.ToString();
        AudioSource.PlayClipAtPoint(levelCompleteSound, transform.position, 0.5f);
        gameOverScreen.SetActive(true);
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }
	private void deleteWord(){
		// Removes the last character and does nothing on an empty entry.
		if(textMesh.Text.Length>0){
			textMesh.Text = textMesh.Text.Remove(textMesh.Text.Length-1);	
		}
	}

    private void backBtn()
    {
        backBtnObject.SetActive(true);
    }
    private void backBtnYes()
    {
        Application.LoadLevel("LevelSelectScreen");
    }
    private void backBtnNo()
    {
        backBtnObject.SetActive(false);
    }
    private void homeBtn()
    {
        homeBtnObject.SetActive(true);
    }
    private void homeBtnYes()
    {
        // Shows the preloaded interstitial before leaving for the start menu.
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
        Application.LoadLevel("StartMenu");
    }
    private void homeBtnNo()
    {
        homeBtnObject.SetActive(false);
    }

    /// <summary>
    /// Shows the letter count and restarts the reveal of the meaning; stopping by name works
    /// because incClueText is always started by name, and resetting maxChars and temp reveals the
    /// new text from its first character.
    /// </summary>
    private void clueBtn()
    {
        // Uses the trimmed length, so "cat\r" reads as a 3 letter word.
        letterCountClueText.GetComponent<tk2dTextMesh>().text = "Clue - " + wordString[currentWordCounter - 1].Trim().Length+" letter word";
        clueCountDecreaseBool = false;
        StopCoroutine("incClueText");
        clueText.GetComponent<tk2dTextMesh>().text = " ";
        clueText.GetComponent<tk2dTextMesh>().maxChars = 1;
        temp = 0;
        clueText.GetComponent<tk2dTextMesh>().text = "Clue - " + wordMeaningString[currentWordCounter - 1];
        StartCoroutine("incClueText");
    }
    IEnumerator incClueText()
    {
        // Grows maxChars by 50 characters per second, so 0.5 s in it shows 25; the loop ends once
        // maxChars reaches 500, after about 10 seconds.
        while (clueText.GetComponent<tk2dTextMesh>().maxChars < 500)
        {
            temp += Time.deltaTime * 50;
            if (clueText.GetComponent<tk2dTextMesh>().maxChars < 500)
            {
                clueText.GetComponent<tk2dTextMesh>().maxChars = Mathf.RoundToInt(temp);
            }
            yield return null;
        }
    }
    public void adClosed()
    {
        // Refills clues to 3 and stores them, only when none remain.
        if (globalClueCount == 0)
        {
            globalClueCount = 3;
            globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
            PlayerPrefs.SetInt("globalClueCount", globalClueCount);
            clueCountDecreaseBool = true;
        }
    }
    private void levelSelect()
    {
        Application.LoadLevel("LevelSelectScreen");
    }

    private void retryLevel()
    {
        Application.LoadLevel(currentLevel);
    }

    private void nextLevel()
    {
        // Stores the next level number for Start to read, shows the loading overlay and loads the
        // game scene after 5 seconds; past level 14 it returns to level selection.
        if (receivedLevelNum <= 14)
        {
            PlayerPrefs.SetInt("levelNumberSelected", receivedLevelNum + 1);
            Debug.Log("Level " + (receivedLevelNum + 1).ToString() + "Unlockedddddd");
            Debug.Log(receivedLevelName + "---" + receivedLevelNum.ToString() + "---CorrectAnswerCount---" + totalCorrectAnswers.ToString());
            loadingScene.SetActive(true);
            Invoke("openLevel", 5);
        }
        else
        {
            Application.LoadLevel("LevelSelectScreen");
        }
    }
    public void openLevel()
    {
        Application.LoadLevel("5yroldstest");
    }
    public void DoSomething(tk2dUIItem thingThatCalledMe)
    {
        // The pressed key needs a colorFade component; its object name, lowercased, is appended,
        // and the entry is capped at 16 characters.
        thingThatCalledMe.GetComponent<colorFade>().blink();
        if (textMesh.Text.Length < 16)
        {
            textMesh.Text = textMesh.Text + thingThatCalledMe.name.ToLower();
        }
    }

    private void rate()
    {
        Application.OpenURL("market://details?id=com.brivivel.newhearandspell");
    }

    /// <summary>
    /// Same 16-character cap, but appends s unchanged.
    /// </summary>
    public void alphabets(string s) { if (textMesh.Text.Length < 16) { textMesh.Text = textMesh.Text + s; } }
    void OnApplicationQuit()
    {
        Debug.Log("Application ending after " + Time.time + " seconds");
        // Clears welcomeClip on quit, and OnApplicationPause below does the same on pause.
        PlayerPrefs.SetInt("welcomeClip", 0);
    }
    void OnApplicationPause()
    {
        print("paused!");
        PlayerPrefs.SetInt("welcomeClip", 0);
    }
}
