/*
 * Runs one spelling round of 14 words: each word's clip plays, the player types, and selectWord
 * grades the entry against wordString and records it for the game-over table. currentWordCounter
 * is 1-based, and reaching 15 ends the round, after which levelComplete stores the best score,
 * advances the unlock pref and may award a star. Clues come from a pool saved as
 * "globalClueCount", at most one per word, and incClueText reveals each clue character by
 * character. The remaining handlers confirm leaving, or load the level select, start menu, the
 * same level again or the next level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewGameSceneManager : MonoBehaviour {
    public IList correctWrongUIarray1;

    public GameObject[] correctWrongUIarray123;

    public tk2dSprite[] correctWrongUIarray;

    public int totalWordsCompleted = 0;

    public AudioClip[] wordAudio;
    /// <summary>
    /// wordString, wordMeaningString and wordAudio are read at index currentWordCounter - 1, so
    /// each needs 14 entries; the numbered variants are not read here.
    /// </summary>
    public string[] wordString;
    public string[] wordMeaningString;

    public AudioClip[] wordAudio1;
    public string[] wordString1;
    public string[] wordMeaningString1;

    public AudioClip[] wordAudio2;
    public string[] wordString2;
    public string[] wordMeaningString2;

    public AudioClip[] wordAudio3;
    public string[] wordString3;
    public string[] wordMeaningString3;

    public tk2dTextMesh[] gameOverScreenUserWords;
    public tk2dTextMesh[] gameOverScreenCorrectWords;
    public tk2dTextMesh[] gameOverScreenWordMeaning;
    public tk2dSprite[] gameOverScreenCorrectWrongIndicator;
    public tk2dUITextInput textMesh;
    public tk2dTextMesh currentWordCountIndicator;
    /// <summary>
    /// 1-based position of the current word; 15 means all 14 words are done.
    /// </summary>
    public int currentWordCounter=0;
    public int totalCorrectAnswers = 0;
    public int randomNumToCheerUser;

    public string[] userInputWord;

    public AudioClip correctAnswerSound;
    public AudioClip wrongAnswerSound;
    public AudioClip levelCompleteSound;
    public GameObject gameOverScreen;

    public GameObject LevelClearedText;
    public GameObject LevelFailedText;
    public GameObject nextLevelButton;

    /// <summary>
    /// Keeps levelComplete from running more than once.
    /// </summary>
    bool updateGameOver;

    public tk2dTextMesh gameOverScreenCorrectAnswerCount;



    //Admanager
    public GameObject ADS;
    public string currentLevel;
    public int currentLevelINT;

    public GameObject backBtnObject;
    public GameObject homeBtnObject;
    public GameObject clueText;
    /// <summary>
    /// Running character count for the clue reveal, rounded into maxChars each frame.
    /// </summary>
    public float temp = 0f;

   public  int globalClueCount;
public GameObject globalClueCountText;


    /// <summary>
    /// True while the current word may still take a clue. Spending a clue clears it, and selectWord
    /// and adClosed set it again.
    /// </summary>
    public bool clueCountDecreaseBool;

    public int levelNum;
	// Use this for initialization
	void Start () {
        // Objects tagged "clueText" and "clueCount" must exist in the scene; the clue starts
        // blank, with maxChars at 1.
        globalClueCount = PlayerPrefs.GetInt("globalClueCount");
        clueCountDecreaseBool = true;
		clueText = GameObject.FindGameObjectWithTag("clueText");
        globalClueCountText = GameObject.FindGameObjectWithTag("clueCount");
        clueText.GetComponent<tk2dTextMesh>().text = " ";
        clueText.GetComponent<tk2dTextMesh>().maxChars = 1;
        globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
        currentLevel = PlayerPrefs.GetString("currentLevel");
        currentLevelINT = PlayerPrefs.GetInt("currentLevelINT");

        currentWordCounter = 1;
        // The integer overload of Random.Range excludes the upper bound, so this is 0 to 13.
        randomNumToCheerUser = Random.Range(0, 14);
        StartCoroutine("playAudioClip");

        if (globalClueCount == 0)
        {
            globalClueCountText.GetComponent<tk2dTextMesh>().text = "+";
        }
	}

    void Update()
    {
        // Escape opens the back confirmation unless the game-over screen is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && !gameOverScreen.activeSelf)
        {
            backBtnObject.SetActive(true);
        }
        // Right Shift and Left Shift mark the current word right or wrong without typing; X
        // refills the clue pool to 5.
        if (Input.GetKeyDown(KeyCode.RightShift) && currentWordCounter < 15)
        {
            testCorrectAnswer();
        }

        if (Input.GetKeyDown(KeyCode.LeftShift) && currentWordCounter < 15)
        {
            testWrongAnswer();
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.SetInt("globalClueCount",5);
            globalClueCount = PlayerPrefs.GetInt("globalClueCount");
            globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
        }
    }

    /// <summary>
    /// Waits half a second and then plays the current word; with the counter at 15, nothing plays.
    /// </summary>
    IEnumerator playAudioClip()
    {
        yield return new WaitForSeconds(0.5f);
        if (currentWordCounter < 15)
        {
            AudioSource.PlayClipAtPoint(wordAudio[currentWordCounter - 1], transform.position);
        }
    }
    /// <summary>
    /// Marks the current word correct and stores the expected word as the user's input. Unlike
    /// selectWord, neither this nor testWrongAnswer replays audio or ends the round on the 14th
    /// word.
    /// </summary>
    void testCorrectAnswer()
    {
        gameOverScreenUserWords[currentWordCounter-1].text = userInputWord[currentWordCounter - 1];
        gameOverScreenCorrectWords[currentWordCounter - 1].text = wordString[currentWordCounter - 1];
        gameOverScreenWordMeaning[currentWordCounter - 1].text = wordMeaningString[currentWordCounter - 1];
        userInputWord[currentWordCounter - 1] = wordString[currentWordCounter - 1];
        correctWrongUIarray[currentWordCounter - 1].SetSprite("tick");
        gameOverScreenCorrectWrongIndicator[currentWordCounter-1].SetSprite("tick");
        correctWrongUIarray[currentWordCounter - 1].gameObject.SetActive(true);
        textMesh.Text = string.Empty;
        totalCorrectAnswers++;
        AudioSource.PlayClipAtPoint(correctAnswerSound, transform.position);
        currentWordCounter++;
        // The indicator stays at 14 once the last word is passed.
        if (currentWordCounter < 15)
        {
            currentWordCountIndicator.text = currentWordCounter.ToString();
        }
    }
    
    void testWrongAnswer()
    {
        gameOverScreenUserWords[currentWordCounter - 1].text = userInputWord[currentWordCounter - 1];
        gameOverScreenCorrectWords[currentWordCounter - 1].text = wordString[currentWordCounter - 1];
        gameOverScreenWordMeaning[currentWordCounter - 1].text = wordMeaningString[currentWordCounter - 1];
        gameOverScreenCorrectWrongIndicator[currentWordCounter-1].SetSprite("error");
        correctWrongUIarray[currentWordCounter-1].SetSprite("error");
        correctWrongUIarray[currentWordCounter - 1].gameObject.SetActive(true);
        textMesh.Text = string.Empty;
        AudioSource.PlayClipAtPoint(wrongAnswerSound, transform.position);
        currentWordCounter++;
        if (currentWordCounter < 15)
        {
            currentWordCountIndicator.text = currentWordCounter.ToString();
        }
    }
    void selectWord()
    {
        
        // Empty input is ignored, as is any input after the 14th word.
        if (currentWordCounter < 15 && textMesh.Text.Length > 0)
        {
            clueCountDecreaseBool = true;
            clueText.GetComponent<tk2dTextMesh>().text = " ";
            clueText.GetComponent<tk2dTextMesh>().maxChars = 1;
            gameOverScreenUserWords[currentWordCounter - 1].text = textMesh.Text.ToLower();
            gameOverScreenCorrectWords[currentWordCounter-1].text = wordString[currentWordCounter-1];
            gameOverScreenWordMeaning[currentWordCounter-1].text = wordMeaningString[currentWordCounter-1];
            userInputWord[currentWordCounter - 1] = textMesh.Text;
            
            // Only the input is lowercased, so a wordString entry containing capitals never
            // matches; typing "Cat" for "cat" counts as correct.
            if (wordString[currentWordCounter - 1] == textMesh.Text.ToLower())
            {
                gameOverScreenCorrectWrongIndicator[currentWordCounter-1].SetSprite("tick");
                correctWrongUIarray[currentWordCounter-1].SetSprite("tick");
                correctWrongUIarray[currentWordCounter - 1].gameObject.SetActive(true);
                AudioSource.PlayClipAtPoint(correctAnswerSound, transform.position);
                textMesh.Text = string.Empty;
                totalCorrectAnswers++;
            }

            else
            {
                gameOverScreenCorrectWrongIndicator[currentWordCounter-1].SetSprite("error");
                correctWrongUIarray[currentWordCounter-1].SetSprite("error");
                correctWrongUIarray[currentWordCounter - 1].gameObject.SetActive(true);
                textMesh.Text = string.Empty;
                AudioSource.PlayClipAtPoint(wrongAnswerSound, transform.position);
            }
            // The coroutine reads currentWordCounter after its delay, so it plays the clip for the
            // word after the counter is incremented below.
            StartCoroutine("playAudioClip");
            currentWordCounter++;
            
            
        }
        // Grading the 14th word brings the counter to 15 here, which shows the game-over screen
        // once.
        if (currentWordCounter == 15 && updateGameOver == false)
        {
            levelComplete();
            updateGameOver = true;
        }

        currentWordCountIndicator.text = currentWordCounter.ToString();

    }

    void levelComplete()
    {
        // Best score per level under this key: a stored 0 is overwritten, otherwise only an equal
        // or higher score replaces it. With 9 stored, a new 11 saves 11, while a new 7 keeps 9.
        string scoreKey = "totalCorrectAnswersMSLVL00" + currentLevelINT.ToString();
        if (PlayerPrefs.GetInt(scoreKey) != 0)
        {
            if (totalCorrectAnswers >= PlayerPrefs.GetInt(scoreKey))
            {
                Debug.Log(scoreKey);
                PlayerPrefs.SetInt(scoreKey, totalCorrectAnswers);
                PlayerPrefs.Save();

            }
        }
        else
        {
            PlayerPrefs.SetInt(scoreKey, totalCorrectAnswers);
            PlayerPrefs.Save();
        }


        // 10 of 14 passes. The next-level button hides from level 25 on, and the unlock pref
        // advances only when this level equals the highest one unlocked, so replaying an older
        // level unlocks nothing.
        if (totalCorrectAnswers >= 10)
        {

            LevelClearedText.SetActive(true);
            LevelFailedText.SetActive(false);
            nextLevelButton.SetActive(currentLevelINT < 25);
            Debug.Log(currentLevelINT);
            Debug.Log(PlayerPrefs.GetInt("MSLVLunlockNEW3"));
            
            if (currentLevelINT == PlayerPrefs.GetInt("MSLVLunlockNEW3" ))
            {
                int levelcount = currentLevelINT+1;
                Debug.Log(levelcount + "levelunlocked");

                        PlayerPrefs.SetInt("MSLVLunlockNEW3", levelcount);

            }
           

        }
        else
        {
            LevelClearedText.SetActive(false);
            LevelFailedText.SetActive(true);
            nextLevelButton.SetActive(false);
        }

        // A perfect 14 adds one star to "starcount" once per levelNum, because the MMSWLevel flag
        // is set at the same time.
        if (totalCorrectAnswers == 14)
        {
            if (PlayerPrefs.GetInt("MMSWLevel" + levelNum) == 0)
            {

                int totalStars = PlayerPrefs.GetInt("starcount");
                totalStars += 1;
                PlayerPrefs.SetInt("starcount", totalStars);

                PlayerPrefs.SetInt("MMSWLevel" + levelNum, 1);
            }
        }

        gameOverScreenCorrectAnswerCount.text = totalCorrectAnswers.ToString();

        AudioSource.PlayClipAtPoint(levelCompleteSound, transform.position);
        gameOverScreen.SetActive(true);
        }


    /// <summary>
    /// Removes the last typed character; empty input is left as it is.
    /// </summary>
    void deleteWord()
    {
        if (textMesh.Text.Length > 0)
        {
            textMesh.Text = textMesh.Text.Remove(textMesh.Text.Length - 1);
        }
    }

    //Backbtn

    void backBtn()
    {
        backBtnObject.SetActive(true);
    }

    void backBtnYes()
    {
        Application.LoadLevel("LevelSelectScreen");
    }

    void backBtnNo()
    {
        backBtnObject.SetActive(false);
    }

    void homeBtn()
    {
        homeBtnObject.SetActive(true);
    }

    void homeBtnYes()
    {
        Application.LoadLevel("StartMenu");
    }

    void homeBtnNo()
    {
        homeBtnObject.SetActive(false);
    }
    

	/// <summary>
	/// An empty pool is first refilled to 3 by adClosed, so the same press then spends one clue and
	/// leaves 2.
	/// </summary>
	void clueBtn(){
       GameObject.FindGameObjectWithTag("clueBtn").SendMessage("clueBtnEventAdSupported");
        if (globalClueCount == 0)
        {
            globalClueCountText.GetComponent<tk2dTextMesh>().text = "+";
            adClosed();
            
        }

        // Spends at most one clue per word; the clue shown is the current word's meaning,
        // restarted from zero characters.
        if(globalClueCount >= 1 && clueCountDecreaseBool == true)
        {
            globalClueCount--;
            globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
            clueCountDecreaseBool = false;
            StopCoroutine("incClueText");
            clueText.GetComponent<tk2dTextMesh>().text = " ";
            clueText.GetComponent<tk2dTextMesh>().maxChars = 1;
            temp = 0f;
            clueText.GetComponent<tk2dTextMesh>().text = wordMeaningString[currentWordCounter-1];
            StartCoroutine("incClueText");
        }
        if (globalClueCount == 0)
        {
            globalClueCountText.GetComponent<tk2dTextMesh>().text = "+";
            
        }
         // Saves the pool on every press.
         PlayerPrefs.SetInt("globalClueCount",globalClueCount);
    }


    /// <summary>
    /// Reveals the clue at about 50 characters per second by raising maxChars; after 0.2 s, temp is
    /// 10 and 10 characters show. The loop stops once maxChars reaches 500.
    /// </summary>
    IEnumerator incClueText()
    {
        while (clueText.GetComponent<tk2dTextMesh>().maxChars < 500 )
        {
            temp += Time.deltaTime * 50;
            if (clueText.GetComponent<tk2dTextMesh>().maxChars < 500)
            {
                clueText.GetComponent<tk2dTextMesh>().maxChars = Mathf.RoundToInt(temp);

            }
            yield return null;
        }
    }

    /// <summary>
    /// Refills an empty pool to 3 and allows a clue for the current word again; a nonzero pool is
    /// left alone.
    /// </summary>
    public void adClosed()
    {
        if(globalClueCount == 0)
        {
            
            globalClueCount = 3;
            globalClueCountText.GetComponent<tk2dTextMesh>().text = globalClueCount.ToString();
            PlayerPrefs.SetInt("globalClueCount", globalClueCount);
            clueCountDecreaseBool = true;

        }

    }
    void levelSelect()
    {
        Application.LoadLevel("LevelSelectScreen");
    }
    void retryLevel()
    {
        Application.LoadLevel(currentLevel);
    }
    /// <summary>
    /// Level scenes are named "MSLVL" plus the level number, so level 4 leads to "MSLVL5", which is
    /// also saved as the current level.
    /// </summary>
    void nextLevel()
    {
        int nextLevelINT = currentLevelINT+1;
        PlayerPrefs.SetString("currentLevel", "MSLVL" + nextLevelINT);
        PlayerPrefs.SetInt("currentLevelINT", nextLevelINT);
        Application.LoadLevel("MSLVL"+nextLevelINT);
    }
    
    /// <summary>
    /// Appends the pressed UI item's name, so letter buttons must be named by their letter; input
    /// is capped at 16 characters.
    /// </summary>
    void DoSomething(tk2dUIItem thingThatCalledMe)
    {

        Debug.Log(thingThatCalledMe);
        if (textMesh.Text.Length < 16)
        {
            textMesh.Text = textMesh.Text + thingThatCalledMe.name;
        }

    }
	/// <summary>
	/// Same as DoSomething, but for callers that pass the letter as a string.
	/// </summary>
	public void alphabets(string s)
	{

		if (textMesh.Text.Length < 16)
		{
			
			textMesh.Text = textMesh.Text +s;
		}
	}
   
 
    /// <summary>
    /// Quitting and pausing both reset "welcomeClip" to 0.
    /// </summary>
    void OnApplicationQuit()
    { 
        Debug.Log("Application ending after " + Time.time + " seconds");

        PlayerPrefs.SetInt("welcomeClip",0);
   }


    void OnApplicationPause()

    {

        print("paused!");
        PlayerPrefs.SetInt("welcomeClip", 0);
        
    }
}
