/*
 * Handles the player's trigger and collision contacts. Finish tags light a matching particle
 * object and start a slow-motion completion sequence. Pickups are destroyed and counted, and
 * hazard tags set the health slider to zero. Coins and boosts are counted on the shared
 * GameManagerGP, while keys are counted here and gate the fifth finish tag. Each completion
 * coroutine slows time to a third, hides the race and brake controls, mutes every audio source,
 * waits three seconds, then shows a panel and sets the time scale to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour {

    public GameManagerGP GameManagerGPScript;
    public GameObject GameOverPanel;
    public GameObject GameOverPanelKeys;
    public GameObject Race;
    public GameObject Brake;
    public Slider HealthSlider;

    public GameObject GameCompletePanel;
    public GameObject[] CompletePArticles;
    public GameObject FreeModeParticles;
    public GameObject GameCompletePanelSecond;

    /// <summary>
    /// Keys collected in this scene, reset in Start; only the "levelcomplete5" branch reads it.
    /// </summary>
    int keys;

    private void Start()
    {
        keys = 0;
    }

    private void Update()
    {

    }

    /// <summary>
    /// Tags are compared in order. "levelcomplete" through "levelcomplete10" map to
    /// CompletePArticles indices 0 through 9, so the array needs ten entries for every finish tag
    /// to work.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "levelcomplete")
        {
            CompletePArticles[0].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if(other.gameObject.tag == "levelcomplete2")
        {
            CompletePArticles[1].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete3")
        {
            CompletePArticles[2].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete4")
        {
            CompletePArticles[3].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete5")
        {
            // With fewer than three keys this finish shows the keys game-over panel instead. For
            // example, two keys gives the panel, while three lights index 4 and completes.
            if (keys >= 3)
            {
                CompletePArticles[4].SetActive(true);
                StartCoroutine(GameCompleteCoroutine());
            }
            else
            {
                GameOverPanelKeys.SetActive(true);
            }           
        }
        else if (other.gameObject.tag == "levelcomplete6")
        {
            CompletePArticles[5].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete7")
        {
            CompletePArticles[6].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete8")
        {
            CompletePArticles[7].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete9")
        {
            CompletePArticles[8].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if (other.gameObject.tag == "levelcomplete10")
        {
            CompletePArticles[9].SetActive(true);
            StartCoroutine(GameCompleteCoroutine());
        }
        else if(other.gameObject.tag == "freemodecomplete")
        {
            FreeModeParticles.SetActive(true);
            StartCoroutine(GameCompleteCoroutineSecond());
        }
        else if (other.gameObject.tag == "boost")
        {
            // The pickup is destroyed so each one adds only once to GameManagerGP.GetBoost.
            Destroy(other.gameObject);
            GameManagerGPScript.GetBoost++;
        }
        else if (other.gameObject.tag == "gameover")
        {        
            // Hazards set health straight to zero rather than subtracting from it.
            HealthSlider.value = 0;
        }
        else if (other.gameObject.tag == "coin")
        {
            Destroy(other.gameObject);
            GameManagerGPScript.MyCoins++;
        }
        else if (other.gameObject.tag == "Key")
        {
            Destroy(other.gameObject);
            keys++;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "fire")
        {
            HealthSlider.value = 0;
        }
    }

    public IEnumerator GameCompleteCoroutine()
    {
        Time.timeScale = 0.33f;
        // Scaling the fixed step with the time scale keeps the count of physics steps per real
        // second unchanged: 0.02 × 0.33 = 0.0066 game seconds per step.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        Race.SetActive(false);
        Brake.SetActive(false);
        AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = true;
        }
        // WaitForSeconds counts scaled time, so at a scale of 0.33 this lasts about 3 / 0.33 ≈ 9
        // real seconds.
        yield return new WaitForSeconds(3f);
        GameCompletePanel.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Same sequence as GameCompleteCoroutine, but it ends on the free-mode panel.
    /// </summary>
    public IEnumerator GameCompleteCoroutineSecond()
    {
        Time.timeScale = 0.33f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        Race.SetActive(false);
        Brake.SetActive(false);
        AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = true;
        }
        yield return new WaitForSeconds(3f);
        GameCompletePanelSecond.SetActive(true);
        Time.timeScale = 0f;
    }
}
