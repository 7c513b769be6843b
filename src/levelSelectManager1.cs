/*
 * Runs the mode and level select screens for the misspelled-words mode. Start keeps at least one
 * level unlocked and enables that many of the 25 buttons. It also fills each level's
 * correct-answer text and star from PlayerPrefs and shows the saved star total. Update slides the
 * mode and level panels toward their target points by four flags, and choosing misspell mode swaps
 * which panels move. A level button shows the loading screen, waits five seconds and loads that
 * level's scene.
 */
using UnityEngine;
using System.Collections;

public class levelSelectManager1 : MonoBehaviour {

    public GameObject loadingScreen;
    public GameObject ADS;
    public Transform modeSelectEndPos;
    public Transform modeSelectStartPos;
    public Transform levelSelectEndPos;
    public Transform levelSelectStartPos;
    public Transform modeSelectGameObject;
    public Transform levelSelectGameObject;

    public bool modeSelectStart = false;
    public bool modeSelectEnd = false;
    public bool levelSelectStart = false;
    public bool levelSelectEnd = false;

    public tk2dSprite[] starTracker;
    public tk2dSprite[] lockTracker;
    public tk2dTextMesh[] correctWordsText;
    public int[] correctWordsTracker;

    public int[] starsReceived;
    public int[] locksUnlocked;

    public int totalStarsAvailable;

    public tk2dButton[] buttons;

    public string gameMode;
    public string levelToLoad;
    public int MSlevelsUnlocked;

    public tk2dTextMesh starTrackerCountDisplayText;

    void Start()
    {
        // A first run reads 0 for the unlock count, so it is raised to 1 to leave level 1 open.
        if (PlayerPrefs.GetInt("MSLVLunlockNEW3") == 0)
        {
            PlayerPrefs.SetInt("MSLVLunlockNEW3", 1);
        }
        
        
        modeSelectStart = true;

        

        MSlevelsUnlocked = PlayerPrefs.GetInt("MSLVLunlockNEW3");   

        for (int a = 0; a < 25; a++)
        {
            starTracker[a].gameObject.SetActive(false);
        }
        // The count is capped at 25 so the loop below stays within the 25 buttons and locks.
        if (MSlevelsUnlocked >= 25)
        {
            MSlevelsUnlocked = 25;
        }
        for (int a = 0; a < MSlevelsUnlocked; a++)
        {
            buttons[a].enabled = true;
            lockTracker[a].gameObject.SetActive(false);
        }

        // The "00" in the key is fixed, so level 3 reads "totalCorrectAnswersMSLVL003" and level
        // 12 reads "totalCorrectAnswersMSLVL0012". Only an exact 14 shows the star.
        for (int a = 1; a < 26; a++)
        {
            string correctWordsString = PlayerPrefs.GetInt("totalCorrectAnswersMSLVL00" + a.ToString()).ToString() + "/14";
            correctWordsText[a - 1].text = correctWordsString;
            correctWordsText[a - 1].Commit();                        
            
            if (PlayerPrefs.GetInt("totalCorrectAnswersMSLVL00" + a.ToString()) == 14)
            {
                starTracker[a - 1].gameObject.SetActive(true);
            }
        }

        totalStarsAvailable = PlayerPrefs.GetInt("starcount");
        starTrackerCountDisplayText.text = "X" + totalStarsAvailable.ToString();
        starTrackerCountDisplayText.Commit();

        GameBillingManagerExample.init();

    }

    public void tip()
    {
        GameBillingManagerExample.purchase("coins_bonus");
    }

    void Update()
    {
        // Escape returns to scene index 0 at any time on this screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);

        }

        // Each flag moves its panel 5 units per second toward its point and stays set after
        // arrival, so the panel is held there.
        if (modeSelectStart == true)
        {
            modeSelectGameObject.transform.position = Vector3.MoveTowards(modeSelectGameObject.transform.position, modeSelectEndPos.position, 5.0f * Time.deltaTime);
        }
        if (modeSelectEnd == true)
        {
            modeSelectGameObject.transform.position = Vector3.MoveTowards(modeSelectGameObject.transform.position, modeSelectStartPos.position, 5.0f * Time.deltaTime);
        }
        if (levelSelectStart == true)
        {
            levelSelectGameObject.transform.position = Vector3.MoveTowards(levelSelectGameObject.transform.position, levelSelectEndPos.position, 5.0f * Time.deltaTime);
        }
        if (levelSelectEnd == true)
        {
            levelSelectGameObject.transform.position = Vector3.MoveTowards(levelSelectGameObject.transform.position, levelSelectStartPos.position, 5.0f * Time.deltaTime);
        }
       
      
    }

    void thousandWordsLevel()
    {
    }

    void misspelledWordsLevel()
    {
        gameMode = "misspell";

        updateStarsAndLocks();
        updateCorrectWords();

        // modeSelectStart is cleared before modeSelectEnd is set, so the mode panel is not pulled
        // toward both points at once.
        modeSelectStart = false;
        modeSelectEnd = true;
        levelSelectStart = true;

        PlayerPrefs.SetInt("starsupdatederror1", 1);
    }

    public void rateus()
    {
        Application.OpenURL("market://details?id=com.example.wordgame");
    }
    void easyMode()
    {
        gameMode = "easy";

        updateStarsAndLocks();
        updateCorrectWords();
    }

    void updateStarsAndLocks()
    {
        if (gameMode == "easy")
        {
        }
        if (gameMode == "misspell")
        {
        }
    }

    void updateCorrectWords()
    {
        if (gameMode == "easy")
        {
        }
        if (gameMode == "misspell"){
        }

    }

    /// <summary>
    /// The level is saved as current only after the five-second wait. The scene name has no
    /// padding, so level 3 loads "MSLVL3" and sets currentLevelINT to 3.
    /// </summary>
    IEnumerator MSLevelLoad(int levelNumber)
    {
        loadingScreen.SetActive(true);
        yield return new WaitForSeconds(5.0f);

        PlayerPrefs.SetString("currentLevel", "MSLVL" + levelNumber);
        PlayerPrefs.SetInt("currentLevelINT", levelNumber);
        Application.LoadLevel("MSLVL" + levelNumber);
    }

    /// <summary>
    /// Only misspell mode loads a level. In easy mode, or before any mode is chosen, a press does
    /// nothing.
    /// </summary>
    void button(string levelNumber)
    {
        if (gameMode == "easy")
        {
        }
        if (gameMode == "misspell")
        {
            StartCoroutine("MSLevelLoad", int.Parse(levelNumber));
        }
    }
}
