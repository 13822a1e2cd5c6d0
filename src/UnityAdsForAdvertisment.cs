/*
 * Shows Unity Ads videos for three rewards: extra time through GameManagerGP.My_Rewardtime, 500
 * saved coins, or one more unlocked level followed by loading the main menu. Each public method
 * passes its own result handler through ShowOptions and shows an ad only when one is ready. If
 * none is ready, nothing happens. Only a Finished result grants a reward; skipped and failed
 * results just log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UnityAdsForAdvertisment : MonoBehaviour {

    public void GetExtraTime()
    {
        var options = new ShowOptions { resultCallback = GetExtraTimeAdCallbackhandler };
        if (Advertisement.IsReady())
        {
            Advertisement.Show(options);
        }
    }

    void GetExtraTimeAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                // GameManagerGP is looked up when the callback runs, so one must exist in the
                // loaded scene.
                FindObjectOfType<GameManagerGP>().My_Rewardtime();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    public void GetExtraCoin()
    {
        var options = new ShowOptions { resultCallback = GetExtraCoinAdCallbackhandler };
        if (Advertisement.IsReady())
        {
            Advertisement.Show(options);
        }
    }

    void GetExtraCoinAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Coins go straight into saved preferences; for example, 1200 becomes 1700.
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 500);
                Debug.Log("Moves Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    public void UnlockLevelAd()
    {
        var options = new ShowOptions { resultCallback = UnlockLevelAdCallbackhandler };

        if (Advertisement.IsReady())
        {
            Advertisement.Show(options);
        }
    }

    void UnlockLevelAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Raises the saved unlock count by one before loading the main menu.
                PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);
                SceneManager.LoadScene("MainMenu");
                Debug.Log("Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    IEnumerator WaitForAd()
    {
        // Saves the current time scale, then pauses at zero. It waits one frame, polls each frame
        // while an ad is showing, and then restores the saved scale.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }
}
