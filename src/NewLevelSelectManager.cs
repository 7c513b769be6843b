/*
 * Drives a 25-slot level grid for a chosen topic. On start it finds each slot's button and its
 * lock, star and score children, then sets them to a locked look. Picking a topic hides the slots
 * past that topic's count and slides the menu into view. It then reads each level's saved
 * correct-answer count from PlayerPrefs, keyed by topic name plus level number, to open levels and
 * show stars. Pressing a level saves the choice and loads the scene named after the topic, and
 * debug keys wipe or seed saved scores.
 */
using UnityEngine;
using System.Collections;

public class NewLevelSelectManager : MonoBehaviour {

    public string smartWords;

    public GameObject newLevelSelectMenu;

    public GameObject[] buttonsList;
    public Transform[] starObject;
    public Transform[] lockObject;
    public Transform[] correctAnsCountObject;

    public int[] buttonsDisplayCount;

    public int[] correctAnsCount;
    public int[] starValue;
    public int[] lockValue;

    public string levelName;

    public string[] levelNameList;

    public GameObject loadingScene;

    /// <summary>
    /// getAllReferencesToBegin must run first, since every other method reads the slot arrays it
    /// fills.
    /// </summary>
    void Start()
    {
        getAllReferencesToBegin();
        GameBillingManagerExample.init();
    }

    public void tip()
    {
        GameBillingManagerExample.purchase("buy50stars");
    }

    /// <summary>
    /// Test shortcuts: P clears all saved data, F1 to F6 seed scores under the current topic name,
    /// and O, L and K reset the grid's look without touching saved data.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            resetAllData();

            Debug.Log(" ALL DATA RESET ");
        }
        if (Input.GetKeyDown(KeyCode.F1))
        {
            unlockLevel2();

            Debug.Log(" unlocked Level 2 pass 1 ");
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            unlockLevel3();
            Debug.Log(" unlocked Level 3 pass 1 ");
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            unlockLevel4();            
        }
        if (Input.GetKeyDown(KeyCode.F4))
        {
            unlockLevel5();            
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            unlockLevel6();
        }
        if (Input.GetKeyDown(KeyCode.F6))
        {
            unlockLevel7();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            resetAllValuesToStart();
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            resetAllValuesToStart();
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            resetAllValuesToStart();
        }
    }

    public void selectTopic(string topicIndex)
    {
        // topicIndex arrives as a string and is parsed at each use, so a non-numeric value throws
        // FormatException. levelName is set first because every PlayerPrefs key below is built
        // from it.
        levelName = levelNameList[int.Parse(topicIndex)];
        getpackButtons(int.Parse(topicIndex));
        StartCoroutine("moveLevelsObjToPosition");
        GameObject.Find("GameObjectModeSelect").SetActive(false);
        buttonsList[0].GetComponent<tk2dButton>().enabled = true;
        
        for (int a = 0; a < buttonsDisplayCount[int.Parse(topicIndex)]; a++)
        {
            buttonsList[0].GetComponent<tk2dButton>().enabled = true;
                        
            // Keys look like "<topic>CorrectAnswerCount3" for the third level, and a level never
            // played reads 0 and shows "0/14".
            correctAnsCountObject[a].GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + (a + 1).ToString()) + "/14";

            // A score of 10 or more of 14 opens this level and the next one. For example, 10/14
            // on level 3 unlocks level 4.
            if (PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + (a + 1).ToString()) >= 10)
            {
                lockObject[a].gameObject.SetActive(false);
                buttonsList[a].GetComponent<tk2dButton>().enabled = true;
                starObject[a].gameObject.SetActive(false);

                // Index 24 is the last slot, so the look-ahead stops there to stay inside the
                // 25-element arrays.
                if (a < 24)
                {
                    lockObject[a + 1].gameObject.SetActive(false);
                    buttonsList[a + 1].GetComponent<tk2dButton>().enabled = true;
                    starObject[a + 1].gameObject.SetActive(false);
                }
            }
            
            // A full 14/14 turns the star back on after the unlock step above hid it.
            if (PlayerPrefs.GetInt(levelName + "CorrectAnswerCount" + (a + 1).ToString()) >= 14)
            {
                starObject[a].gameObject.SetActive(true);
            }
        }
        
    }

    /// <summary>
    /// Stores the picked level number and topic for the next scene, then loads the scene whose name
    /// is levelName, which holds whatever selectTopic last set.
    /// </summary>
    public void button(string levelNumber)
    {
        Debug.Log(levelNumber + Time.time);

        PlayerPrefs.SetInt("levelNumberSelected", int.Parse(levelNumber));

        PlayerPrefs.SetString("levelNameSelected", levelName);
        PlayerPrefs.SetString("currentLevel", levelName);


        Application.LoadLevel(levelName);
        loadingScene.SetActive(true);
    }


    /// <summary>
    /// Returns all 25 slots to the locked state so the next topic starts from nothing. Level 1
    /// is never shown with a lock.
    /// </summary>
    public void newLevelBackBtn()
    {
        for (int a = 0; a < 25; a++)
        {
            starObject[a].gameObject.SetActive(false);
            lockObject[a].gameObject.SetActive(true);
            buttonsList[a].GetComponent<tk2dButton>().enabled = false;
        }
        lockObject[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// Deletes every PlayerPrefs key, not only this menu's scores.
    /// </summary>
    public void resetAllData()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// A score of 14 on level 1 of the current topic opens level 2 and stars level 1 the next time
    /// selectTopic runs.
    /// </summary>
    public void unlockLevel2()
    {
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount1", 14);

        Debug.Log(" unlocked Level 2 pass 2 ");
    }
    public void unlockLevel3()
    {
        // 13 is enough to open the next level (10 or more) but stays below the 14 needed for a
        // star.
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount2", 13);

        Debug.Log(" unlocked Level 3 pass 2 ");
    }
    public void unlockLevel4()
    {
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount3", 13);

        Debug.Log(" unlocked Level 3 pass 2 ");
    }
    public void unlockLevel5()
    {
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount23", 13);

        Debug.Log(" unlocked Level 3 pass 2 ");
    }
    public void unlockLevel6()
    {
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount24", 13);

        Debug.Log(" unlocked Level 3 pass 2 ");
    }
    public void unlockLevel7()
    {
        PlayerPrefs.SetInt(levelName + "CorrectAnswerCount25", 14);

        Debug.Log(" unlocked Level 3 pass 2 ");
    }

    /// <summary>
    /// Slots are found as children named Sprite1 to Sprite25 of the menu. Inside each slot, child 0
    /// is the lock, child 1 the star and child 3 the score text, so the prefab's child order must
    /// match. The arrays must already hold 25 entries.
    /// </summary>
    public void getAllReferencesToBegin()
    {
        for (int a = 0; a < 25; a++)
        {
            buttonsList[a] = newLevelSelectMenu.transform.FindChild("Sprite"+(a+1).ToString()).gameObject;
            buttonsList[a].SetActive(true);
        }
        for (int a = 0; a < 25; a++)
        {
            starObject[a] = buttonsList[a].transform.GetChild(1);
            lockObject[a] = buttonsList[a].transform.GetChild(0);
            correctAnsCountObject[a] = buttonsList[a].transform.GetChild(3);
            starObject[a].gameObject.SetActive(false);
        }

        resetAllValuesToStart();
    }

    /// <summary>
    /// Moves the menu right at 5 units per second until its x reaches 0. MoveTowards never
    /// overshoots, so the loop ends with x exactly 0, and a menu already at or right of 0 does not
    /// move.
    /// </summary>
    IEnumerator moveLevelsObjToPosition()
    {
        while (newLevelSelectMenu.transform.position.x < 0)
        {
            newLevelSelectMenu.transform.position = Vector3.MoveTowards(newLevelSelectMenu.transform.position, new Vector3(0, newLevelSelectMenu.transform.position.y, newLevelSelectMenu.transform.position.z), 5.0f * Time.deltaTime);
            yield return null;
        }
        StopCoroutine("moveLevelsObjToPosition");
    }

    /// <summary>
    /// Level 1 shows no lock but its button is disabled here. selectTopic turns it back on.
    /// </summary>
    public void resetAllValuesToStart()
    {
        starObject[0].gameObject.SetActive(false);
        lockObject[0].gameObject.SetActive(false);
        correctAnsCountObject[0].GetComponent<tk2dTextMesh>().text = "0/14";
        buttonsList[0].GetComponent<tk2dButton>().enabled = false;

        for (int a = 1; a < 25; a++)
        {
            starObject[a].gameObject.SetActive(false);
            lockObject[a].gameObject.SetActive(true);
            correctAnsCountObject[a].GetComponent<tk2dTextMesh>().text = "0/14";
            buttonsList[a].GetComponent<tk2dButton>().enabled = false;
        }
    }

    public void getpackButtons(int topicIndex)
    {
        // All 25 slots are hidden first, so slots shown for a larger earlier topic do not stay
        // visible.
        for (int a = 0; a < 25; a++)
        {
            buttonsList[a].SetActive(false);
        }
        // Only the first buttonsDisplayCount[topicIndex] buttons stay visible. That count must not
        // exceed 25.
        for (int a = 0; a < buttonsDisplayCount[topicIndex]; a++)
        {
            buttonsList[a].SetActive(true);
        }
    }
}
