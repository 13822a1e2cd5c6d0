/*
 * When enabled, shows the win text indexed by the saved "unlocklevel" value and adds 1000 saved
 * coins. It also raises "unlock" by one when that level is at or past it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PointsUpdation : MonoBehaviour {

    public string[] completeTextStrings;
    public GameManagerGP GameManagerGPScript;
    public Text winningText;

    private void OnEnable()
    {
        for (int i = 0; i < completeTextStrings.Length; i++)
        {
            if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
            {
                winningText.text = completeTextStrings[i];
            }
        }


        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 1000);
        if (PlayerPrefs.GetInt("unlocklevel", 0) >= PlayerPrefs.GetInt("unlock", 0))
        {
            PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);
        }
    }
}
