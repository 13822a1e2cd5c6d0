/*
 * Sets the fail message from FailTextStrings by the saved "unlocklevel", and on level 10 pays a
 * coin bonus instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelfailText : MonoBehaviour {

    public GameManagerGP GameManagerGPScript;
    public string[] FailTextStrings;

    public Text failText;
    public GameObject skipLevelButton;
	// Use this for initialization
	void OnEnable () {
        
        for (int i = 0; i < FailTextStrings.Length; i++)
        {

            // Only the entry whose index equals the saved level is used; a level past the array's
            // end leaves the text unchanged.
            if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
            {
                failText.text = FailTextStrings[i];
            }

        }

        if (PlayerPrefs.GetInt("unlocklevel", 0) == 10)
        {
            skipLevelButton.SetActive(false);
            failText.text = "You have collected " + GameManagerGPScript.MyCoins + "coins. Your bonus is " + GameManagerGPScript.MyCoins * 10;
            // Adds ten times MyCoins each time the panel is enabled on level 10; for example, 37
            // coins adds 370.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + GameManagerGPScript.MyCoins*10);
        }

    }
    
}
