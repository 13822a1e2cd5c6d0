/*
 * On first launch, types a story out one character at a time. Otherwise it loads the main menu
 * after half a second. The saved "firstplay" flag, set to 1 when the story is closed, picks the
 * path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StorylineManager : MonoBehaviour {

    public Text storylineText;
    public string storylineStatements;
    public char[] storyLineCharArray;
    public GameObject LoadingPanel;

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A saved value other than 0 or 1 triggers neither branch, so the scene stays as it is.
        if (PlayerPrefs.GetInt("firstplay") == 0)
        {
            Invoke("InitStoryline", 0.1f);
        }
        else if(PlayerPrefs.GetInt("firstplay") == 1)
        {
            Invoke("LoadNextScene", 0.5f);
        }        
    }

    public void CloseStoryLine()
    {
        PlayerPrefs.SetInt("firstplay", 1);
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }

    void InitStoryline()
    {
        storyLineCharArray = storylineStatements.ToCharArray();
        storylineText.text = string.Empty;
        StartCoroutine(StartTypeWritter());
    }

    void LoadNextScene()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }

    IEnumerator StartTypeWritter()
    {
        int index = 0;
        while (true)
        {
            storylineText.text = storylineText.text + storyLineCharArray[index];
            // The loop breaks before waiting once the last character is added. A 100-character
            // text therefore takes about 99 × 0.04 = 3.96 seconds.
            if (index == storyLineCharArray.Length - 1)
            {
                break;
            }
            index++;

            yield return new WaitForSeconds(0.04f);
        }

    }
}
