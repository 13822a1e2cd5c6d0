/*
 * Sets the pause message from PauseTextStrings at the saved "unlocklevel" index each time the
 * panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelPauseText : MonoBehaviour {

    public string[] PauseTextStrings;

    public Text pauseText;

    // Use this for initialization
    void OnEnable () {

        for (int i = 0; i < PauseTextStrings.Length; i++)
        {

            if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
            {
                pauseText.text = PauseTextStrings[i];
            }

        }

        // Level 10 always gets this fixed line, which overrides any array entry.
        if (PlayerPrefs.GetInt("unlocklevel", 0) == 10)
        {
            pauseText.text = "Collect as many coins as you can.";
        }

    }
    
}
