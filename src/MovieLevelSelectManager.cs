/*
 * Drives the movie-pack and level-select menus and keeps a star balance in PlayerPrefs under
 * "starcount". Choosing a pack (loadMovieList) reads that pack's movie names and pref keys from
 * Resources text files and labels up to ten movie buttons. Choosing a movie (selectMovie) either
 * opens the unlock dialogs, which spend 10 stars, or slides in a 15-level grid whose locks and
 * stars come from per-level correct-answer counts. Choosing a level (button) writes the selection
 * to PlayerPrefs and loads the game scene after a delay. getAllReferencesToBegin must fill the
 * grid arrays before they are used, and BackBtn steps back one menu or leaves the scene.
 */
using UnityEngine;
using System.Collections;

public class MovieLevelSelectManager : MonoBehaviour {

    bool levelSelectMove = false;
    /// <summary>
    /// Index into MoviePackLevelCount and part of the Resources folder name "MoviePack&lt;n&gt;".
    /// It is set by loadMovieList and saved as "packNumber" when a level is chosen.
    /// </summary>
    public int receivedPackNumber = 0;

    /// <summary>
    /// 1-based movie number from the last selectMovie call, reused to reopen that movie after it is
    /// unlocked.
    /// </summary>
    public int selectedMovieNumber = 0;
    public string levelName;
    

    /// <summary>
    /// These three arrays and buttonsList are used at indices 1 to 15, with selectMovie also
    /// reading i + 1 up to 15, so each needs at least 16 slots; index 0 is never filled here.
    /// </summary>
    public Transform[] starObject;
    public Transform[] lockObject;
    public Transform[] correctAnsCountObject;

    /// <summary>
    /// Filled per pack from Resources text, one entry per movie up to that pack's
    /// MoviePackLevelCount. Entries of moviePrefsList are trimmed wherever they form a PlayerPrefs
    /// key.
    /// </summary>
    public string[] movieNameList;
    public string[] moviePrefsList;
    /// <summary>
    /// Number of movies in each pack, indexed by pack number; values above 10 would run past the
    /// ten movie buttons.
    /// </summary>
    public int[] MoviePackLevelCount;



    public GameObject[] movieButtonsList;

    public GameObject[] buttonsList;

    public GameObject modeSelectGameObject;
    public GameObject newLevelSelectMenu;
    public GameObject movieListObject;
    public GameObject moviePackObject;
    public GameObject levelPackObject;
    public GameObject unlockMenuUI;
    public GameObject unlockMenuDismissUI;
    public GameObject unlockMenuCompletedUI;
    public tk2dTextMesh unlockMovieName;
    public tk2dTextMesh unlockMovieName2;

    public string selectedMovieForUnlock;

    /// <summary>
    /// Mirror of the "starcount" pref; the unlock flow checks it for at least 10 before offering an
    /// unlock.
    /// </summary>
    public int totalStarsAvailable;


    public tk2dTextMesh starTrackerCountDisplayText;


    [HideInInspector]
    public Transform modeSelectEndPos;
    [HideInInspector]
    public Transform modeSelectStartPos;

    [HideInInspector]
    public Transform levelSelectEndPos;
    [HideInInspector]
    public Transform levelSelectStartPos;


    [HideInInspector]
    public GameObject loadingScene;

    public AudioClip whooshSound;
    public AudioClip unlockSound;
    public AudioClip cancelSound;

    public AudioClip starsIntroAudioClip;

    public AudioClip youHaveUnlockedAudioClip;

    public AudioClip[] starsInfoAudioClip;

	void Start () {

        totalStarsAvailable = PlayerPrefs.GetInt("starcount");
        starTrackerCountDisplayText.text = "X" + totalStarsAvailable.ToString();
        starTrackerCountDisplayText.Commit();

        // Caches the 15 level buttons and resets them to the locked state before the movie buttons
        // are looked up.
        getAllReferencesToBegin();

        // Expects children named BasicButton1 to BasicButton10 under the first grandchild of
        // movieListObject; a missing one makes FindChild return null and the .gameObject access
        // throw.
        for (int i = 0; i < 10; i++)
        {
       movieButtonsList[i] = movieListObject.transform.GetChild(0).GetChild(0).FindChild("BasicButton"+ (i+1).ToString()).gameObject;
        }

        

        GameBillingManagerExample.init();

        // The camera's audio plays unless "announcerVolume" is stored as exactly 1, so an unset
        // pref (0) plays it.
        if (PlayerPrefs.GetInt("announcerVolume") != 1)
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().Play();
        }
      


	}

    void Update()
    {
        // Keyboard shortcuts: N sets the star balance to 10, M sets it to 0, B wipes every
        // PlayerPrefs key, and Escape acts like the on-screen back button.
        if (Input.GetKeyDown(KeyCode.N))
        { 
            PlayerPrefs.SetInt("starcount",10);
            totalStarsAvailable = PlayerPrefs.GetInt("starcount");
            starTrackerCountDisplayText.text = "X " + totalStarsAvailable.ToString();
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            PlayerPrefs.SetInt("starcount", 0);
            totalStarsAvailable = PlayerPrefs.GetInt("starcount");
            starTrackerCountDisplayText.text = "X " + totalStarsAvailable.ToString();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBtn();
        }
    }

    /// <summary>
    /// Adds val to the stored balance, re-reads it into totalStarsAvailable and refreshes the
    /// counter; with 3 stored and val 50, the pref and the label both become 53.
    /// </summary>
    public void increaseStars(int val)
    {
        int totalStars = PlayerPrefs.GetInt("starcount");
        totalStars += val;
        PlayerPrefs.SetInt("starcount", totalStars);
        totalStarsAvailable = PlayerPrefs.GetInt("starcount");
        starTrackerCountDisplayText.text = "X " + totalStarsAvailable.ToString();

        Debug.Log(" Purchase Success Stars Added Count--- " + totalStars.ToString());
        AudioSource.PlayClipAtPoint(unlockSound, transform.position);

        

    }

    /// <summary>
    /// Hides the lock overlay (first grandchild) on every movie button whose pref key
    /// "&lt;name&gt;movieUnlock" is 1 and shows it on every other one.
    /// </summary>
    public void updateUnlockedMovies()
    {
        // Covers all ten buttons whatever the pack size, so moviePrefsList needs ten entries.
        // Slots past the current pack keep whatever an earlier pack loaded, and loadMovieList
        // hides their buttons afterwards.
        for (int i = 0; i < 10; i++)
        {

            if(PlayerPrefs.GetInt(moviePrefsList[i].Trim()+"movieUnlock") == 1)
            {


            

            movieButtonsList[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                movieButtonsList[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }

        }
        
    }

    public void tip()
    {
        GameBillingManagerExample.purchase("buy50stars");
    }

    /// <summary>
    /// Dispatches on the action string sent by the unlock dialogs; each case is tested separately,
    /// and an unknown string does nothing beyond the log line.
    /// </summary>
    public void unlockMenu(string action)
    {
        if (action == "dismissUIcancel")
        {
            unlockMenuDismissUI.SetActive(false);
            AudioSource.PlayClipAtPoint(cancelSound, transform.position);

        }


        // Spends 10 stars and marks the movie chosen in selectMovie as unlocked; selectMovie
        // already checked the balance, so 12 stars become 2. The lock overlays are refreshed at
        // once.
        if (action == "unlockcompleted")
        {
            AudioSource.PlayClipAtPoint(unlockSound, transform.position);
            PlayerPrefs.SetInt(selectedMovieForUnlock.Trim() + "movieUnlock", 1);
            totalStarsAvailable -=10;
            PlayerPrefs.SetInt("starcount",totalStarsAvailable);
            unlockMenuUI.SetActive(false);
            unlockMenuCompletedUI.SetActive(true);
            starTrackerCountDisplayText.text = "X " + totalStarsAvailable.ToString();

            updateUnlockedMovies();


        }


        if (action == "closeUnlockUI")
        {
            unlockMenuUI.SetActive(false);
            AudioSource.PlayClipAtPoint(whooshSound, transform.position);


        }
        Debug.Log("____________ other");
        // Re-enters selectMovie with the same number; because the movie is now unlocked, it goes
        // straight to the level grid.
        if (action == "unlockCompletedContinue")
        {
            unlockMenuCompletedUI.SetActive(false);
            AudioSource.PlayClipAtPoint(whooshSound, transform.position);
            
                selectMovie(selectedMovieNumber);

            
        }

    }

    public void openLevel()
    {
        Application.LoadLevel("5yroldstest");

    }

    /// <summary>
    /// levelNumber must parse as an integer, or int.Parse throws before anything is saved. The game
    /// scene picks up the chosen level, movie pref key and pack from these PlayerPrefs.
    /// </summary>
    public void button(string levelNumber)
    {
        Debug.Log(levelName + "-" + int.Parse(levelNumber));
        PlayerPrefs.SetInt("levelNumberSelected", int.Parse(levelNumber));
        PlayerPrefs.SetString("levelNameSelected", levelName);

        PlayerPrefs.SetInt("packNumber", receivedPackNumber);
        PlayerPrefs.SetString("currentLevel", "5yroldstest");
        loadingScene.SetActive(true);

        // The loading overlay stays up for five seconds before openLevel loads the scene.
        Invoke("openLevel", 5f);
    }

    public void loadMovieList(object PackNumber)
    {

        // On the first visit, while "firstTime" is still 0, the player gets 10 free stars and the
        // intro clip replaces the camera music; setting the flag stops this from repeating.
        if (PlayerPrefs.GetInt("firstTime") == 0)
        {
            int totalStars = PlayerPrefs.GetInt("starcount");
            totalStars += 10;
            PlayerPrefs.SetInt("starcount", totalStars);
            totalStarsAvailable = PlayerPrefs.GetInt("starcount");
            starTrackerCountDisplayText.text = "X " + totalStarsAvailable.ToString();

            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().Stop();
            AudioSource.PlayClipAtPoint(starsIntroAudioClip, transform.position);
            PlayerPrefs.SetInt("firstTime", 1);


        }
        
        AudioSource.PlayClipAtPoint(whooshSound, transform.position);
        moviePackObject.SetActive(false);
        movieListObject.SetActive(true);

        // Accepts any object that Convert.ToInt32 handles, such as a boxed int or a numeric
        // string.
        receivedPackNumber = System.Convert.ToInt32(PackNumber);
        
        TextAsset txt = Resources.Load("MoviePack"+receivedPackNumber+"/MoviesName") as TextAsset;
        // Lines are split on '\n' only, and the file needs at least MoviePackLevelCount[pack]
        // lines; a shorter file throws IndexOutOfRangeException in the loop.
        string[] lines = txt.ToString().Split('\n');

        for (int i = 0; i < MoviePackLevelCount[receivedPackNumber]; i++)
        {
            movieNameList[i] = lines[i];
        }
        TextAsset prefsTxt = Resources.Load("MoviePack" + receivedPackNumber + "/MoviePrefsName") as TextAsset;
        string[] prefsLines = prefsTxt.ToString().Split('\n');

        for (int i = 0; i < MoviePackLevelCount[receivedPackNumber]; i++)
        {
            moviePrefsList[i] = prefsLines[i];
        }

        // Buttons are labelled before the lock overlays are refreshed, and the refresh reads
        // moviePrefsList, so both lists must be loaded first.
        UpdateButtonNamesBasedOnSelectedPack();
        StartCoroutine("moveMoviesListObjToPosition");

        updateUnlockedMovies();

        // Hides the buttons beyond the pack size: for a pack of 6 movies, buttons 7 to 10 are
        // turned off. UpdateButtonNamesBasedOnSelectedPack turns them back on when a larger pack
        // is loaded.
        for (int i = MoviePackLevelCount[receivedPackNumber]; i < 10; i++)
        {

            movieButtonsList[i].SetActive(false);

        }
        

    }

    /// <summary>
    /// movieNumber is 1-based, so movie 1 reads index 0 of both lists.
    /// </summary>
    public void selectMovie(object movieNumber)
    {
        selectedMovieNumber = System.Convert.ToInt32(movieNumber);
        selectedMovieForUnlock = moviePrefsList[selectedMovieNumber - 1].Trim();

        AudioSource.PlayClipAtPoint(whooshSound, transform.position);

        // A locked movie never opens the grid. With 10 or more stars, the unlock dialog shows the
        // movie name; otherwise the dismiss dialog appears.
        if (PlayerPrefs.GetInt(moviePrefsList[selectedMovieNumber - 1].Trim()+"movieUnlock") == 0)
        {
            Debug.LogWarning(levelName + "------------");
            if (totalStarsAvailable >= 10)
            {
                unlockMovieName.text = movieNameList[selectedMovieNumber - 1];
                unlockMovieName2.text = movieNameList[selectedMovieNumber - 1];
                unlockMenuUI.SetActive(true);
            }
            else
            {
                unlockMenuDismissUI.SetActive(true);
            }
        }
        else
        {

            movieListObject.SetActive(false);
            levelPackObject.SetActive(true);

            levelName = moviePrefsList[selectedMovieNumber - 1];
            Debug.LogWarning(levelName);
            StartCoroutine("moveLevelsObjToPosition");
            // Level 1 is always playable once a movie is open; resetAllValuesToStart leaves it
            // without a lock but disabled until this point.
            buttonsList[1].GetComponent<tk2dButton>().enabled = true;

            // For each level i, 10 or more correct answers unlock level i + 1 (only while i is at
            // most 14, since there are 15 levels), and 14 shows level i's star. For example, 11 on
            // level 3 unlocks level 4 but shows no star on level 3.
            for (int i = 1; i <= 15; i++)
            {
                Debug.LogError(PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + i.ToString()));
                Debug.Log(i);
                buttonsList[1].GetComponent<tk2dButton>().enabled = true;
                correctAnsCountObject[i].GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + i.ToString()).ToString() + "/14";
                if (PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + i.ToString()) >= 10 && i <= 14)
                {
                    // Also hides the next level's star, though that level's own later pass through
                    // the loop can show it again.
                    lockObject[i + 1].gameObject.SetActive(false);
                    buttonsList[i + 1].GetComponent<tk2dButton>().enabled = true;
                    starObject[i + 1].gameObject.SetActive(false);
                }
                if (PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + i.ToString()) >= 14)
                {

                    starObject[i].gameObject.SetActive(true);
                }
            }
        }
    }

    public void UpdateButtonNamesBasedOnSelectedPack()
    {
        for (int i = 0; i < MoviePackLevelCount[receivedPackNumber]; i++)
        {
            // Re-fetches the button references and shows them again, since loadMovieList may run
            // again after buttons were deactivated.
            movieButtonsList[i] = movieListObject.transform.GetChild(0).GetChild(0).FindChild("BasicButton" + (i + 1).ToString()).gameObject;
            movieButtonsList[i].SetActive(true);
            
            // The label is the second child under the button's first child; a button without a
            // tk2dTextMesh there keeps its text.
            if (movieButtonsList[i].transform.GetChild(0).GetChild(1).GetComponent<tk2dTextMesh>() != null)
            {
                movieButtonsList[i].transform.GetChild(0).GetChild(1).GetComponent<tk2dTextMesh>().text = movieNameList[i];
            }
            
        }

    }

    IEnumerator moveMoviesListObjToPosition()
    {
        // MoveTowards lands exactly on the target, so the equality test on x ends the loop; only x
        // changes, at 5 units per second.
        while (modeSelectGameObject.transform.position.x != modeSelectEndPos.position.x)
        {
            modeSelectGameObject.transform.position = Vector3.MoveTowards(modeSelectGameObject.transform.position, new Vector3(modeSelectEndPos.position.x, modeSelectGameObject.transform.position.y, modeSelectGameObject.transform.position.z), 5 * Time.deltaTime);
            yield return null;
        }
        StopCoroutine("moveMoviesListObjToPosition");


    }

    IEnumerator moveLevelsObjToPosition()
    {
        // Slides the grid to the right at 5 units per second until x reaches 0; a menu already at
        // or right of 0 does not move.
        while (newLevelSelectMenu.transform.position.x < 0)
        {
            newLevelSelectMenu.transform.position = Vector3.MoveTowards(newLevelSelectMenu.transform.position, new Vector3(0, newLevelSelectMenu.transform.position.y, newLevelSelectMenu.transform.position.z), 5 * Time.deltaTime);
            yield return null;
        }
        StopCoroutine("moveLevelsObjToPosition");


    }

    public void BackBtn()
    {
        AudioSource.PlayClipAtPoint(whooshSound, transform.position);
        // Back from the pack list leaves for the start menu; from the movie list or level grid, it
        // resets the grid and returns to the pack list.
        if (moviePackObject.active == true)
        {
            Application.LoadLevel("StartMenu");

        }
        else
        {
            getAllReferencesToBegin();
            moviePackObject.SetActive(true);
            movieListObject.SetActive(false);
            levelPackObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each level button "Sprite1" to "Sprite15" must have child 0 (lock), child 1 (star) and child
    /// 3 (answer-count text); child 2 is not used here.
    /// </summary>
    public void getAllReferencesToBegin()
    {


        for (int i = 1; i <= 15; i++)
        {
            buttonsList[i] = newLevelSelectMenu.transform.FindChild("Sprite" + i.ToString()).gameObject;
            buttonsList[i].SetActive(true);

            starObject[i] = buttonsList[i].transform.GetChild(1);

            lockObject[i] = buttonsList[i].transform.GetChild(0);


            correctAnsCountObject[i] = buttonsList[i].transform.GetChild(3);
            starObject[i].gameObject.SetActive(false);
        }

        resetAllValuesToStart();
    
    }

    public void resetAllValuesToStart()
    {
        


        // Level 1 starts without a lock but with its button disabled; levels 2 to 15 start locked
        // and disabled, and all show "0/14".
        starObject[1].gameObject.SetActive(false);
        lockObject[1].gameObject.SetActive(false);
        correctAnsCountObject[1].GetComponent<tk2dTextMesh>().text = "0/14";
        
        
        buttonsList[1].GetComponent<tk2dButton>().enabled = false;
        for (int i = 2; i <= 15; i++)
        {
            starObject[i].gameObject.SetActive(false);
            lockObject[i].gameObject.SetActive(true);
            correctAnsCountObject[i].GetComponent<tk2dTextMesh>().text = "0/14";
            buttonsList[i].GetComponent<tk2dButton>().enabled = false;
        }
    }
}
