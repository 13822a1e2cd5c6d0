/*
 * Runs one play session of the gameplay scene. Start reads the PlayerPrefs keys "Sound", "car",
 * "unlocklevel" and "demo" to mute audio, enable the chosen car, set up the level, skybox, timer
 * and start pose, and then freezes time behind StartPanel until startButton is pressed. Update
 * counts MyTimer down, toggles pause on Escape, offers a one-time rewarded time extension in the
 * last 15 seconds, and starts PanelDelay when time or health runs out. Time.timeScale is shared
 * state: almost every panel handler sets it to 0 on open and 1 on close. OKButton walks the
 * tutorial coroutines in a fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameManagerGP : MonoBehaviour 
{
	public GameObject DirectionalLight;
	/// <summary>
	/// Indexed by level 0–9 in Start. Free play draws a random index from the same array.
	/// </summary>
	public Material[] SkyboxMaterials;
	/// <summary>
	/// Indexed by the "car" pref. The Start loop only matches values 0–14.
	/// </summary>
	public GameObject[] PlayersArray;
	//Demo
	public GameObject Gas;
	public GameObject brake;
//Timer
	public GameObject TimerObject;
	public Text TimerText;
	[HideInInspector]
	public float MyTimer;

//Collected Coins
	public GameObject CoinsObject;
	public Text CoinsText;
	[HideInInspector]
	public int MyCoins;

	//########################################  Panels  #############################################
	public GameObject GameCompletePanel;
	public GameObject GamePausedPanel;
	public GameObject GameFailPanel;
	public GameObject StartPanel;
	public GameObject LoadingPanel;
	//#################################################################################################

	public string[] objectiveTextStrings;
	/// <summary>
	/// Per-level starting seconds, indexed by "unlocklevel" 0–9 alongside objectiveTextStrings,
	/// StartingPositions and Levels.
	/// </summary>
	public float[] setTimer;
	public Text StartMissionText;
	/// <summary>
	/// Assigned in Start from PlayersArray. The positioning code below requires "car" to be in
	/// 0–14, so this field is set before it is used.
	/// </summary>
	GameObject player;
	public Slider HealthSlider;                        //Health of the Player car
	public Transform[] StartingPositions;              //Player start position at each level
	/// <summary>
	/// Indices 0–9 are the regular levels and index 10 is the free play environment.
	/// </summary>
	public GameObject[] Levels;						//Levels are gameobject with environment & Checkpoints 
	//==================================   UNITY ADS CHECKS    =====================================
	public GameObject TimeRewardRewardedVideo;
	/// <summary>
	/// Stays true until the time offer is accepted or cancelled. After that, Update never shows the
	/// offer again in this scene.
	/// </summary>
	bool TimeCheckRewardedVideo ;
	public GameObject HealthRewardRewardedVideo;
	bool	HealthCheckRewardedVideo;
	//=============================================================================================
	//Controls Change 
	public RCC_MobileButtons rccMobileButtonsScript;
	public GameObject settingsPanel;

	//Demo
	public GameObject RaceDemo;
	public GameObject BrakeDemo;
	public GameObject MovementDemo;
	public GameObject NitroDemo;
	public GameObject NitroStatusDemo;
	public GameObject SettingDemo;
	public GameObject TimeDemo;
	public GameObject pauseDemo;
    public int GetBoost;



    void Start() //This Function is called before Update() function
    {

        Time.timeScale = 1.0f;
        Screen.SetResolution(1280, 800, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//to keep the screen from sleeping


        // ##########################################  Panel Activation/DeActivation Phase  #######################################################

        StartPanel.SetActive(true);
		// Play stays frozen until startButton clears StartPanel and restores timeScale to 1.
		Time.timeScale = 0.0f;
		// ==================================   UNITY ADS CHECKS  =====================
		TimeCheckRewardedVideo = true;	HealthCheckRewardedVideo=true;
		// ==================================   ADS CHECKS End =====================
        GetBoost = 0;
		MyCoins = 0;   //Set Collection coins Zero

		//SoundOnOff
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		// A "Sound" value of 0 unmutes and 1 mutes. Any other value leaves every source as it is.
		// This only reaches sources that exist at Start.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) { 
			foreach (AudioSource a in audioSourceObjects) {

				a.mute = false;

			}
		
		} else if (PlayerPrefs.GetInt ("Sound", 0) == 1) {
			foreach (AudioSource a in audioSourceObjects) {

				a.mute = true;

			}
		
		}
		// At most one index matches the stored "car" value, so exactly one car is enabled when the
		// value is in range.
		for (int i = 0; i <= 14; i++) {
		
			if (PlayerPrefs.GetInt ("car", 0) == i) {

				PlayersArray[i].SetActive (true);
				player = PlayersArray [i];
			}

		}

		for (int i = 0; i <= 9; i++) {
			if (PlayerPrefs.GetInt ("unlocklevel", 0) == i) {
				
				RenderSettings.skybox = SkyboxMaterials[i];
				StartMissionText.text = objectiveTextStrings [i];
				// Every regular level starts with 30 health.
				HealthSlider.maxValue = 30f;
				HealthSlider.value = 30f;
				MyTimer = setTimer[i];
				Levels [i].SetActive (true);
				// This must come after the car loop, because it moves the object chosen there.
				player.transform.position = StartingPositions [i].position;     
				player.transform.rotation = StartingPositions [i].rotation;
		
			}

		}

	   // The tutorial runs only on the first level while "demo" is 0. OKButton writes 1 when the
	   // first panel is dismissed, so the tutorial is shown once.
	   if (PlayerPrefs.GetInt("unlocklevel",0)==0 && PlayerPrefs.GetInt("demo",0)==0)//To activate demo ones
        {
            StartCoroutine(DemoRaceRoutine());
        }

		if (PlayerPrefs.GetInt ("unlocklevel", 0) == 2)  
			
		{
		
			DirectionalLight.SetActive (false); 
		
		}

		if (PlayerPrefs.GetInt ("unlocklevel", 0) == 7) {  //To get Nitro
		
			// This relies on the active car carrying the Player tag.
			GameObject.FindGameObjectWithTag ("Player").transform.GetChild (1).gameObject.SetActive (true);

		}

        //===Free Play mode setup to get emulator environment
		if (PlayerPrefs.GetInt ("unlocklevel", 0) == 10) {

			// The integer overload of Random.Range excludes its upper bound, so only skyboxes 0–8
			// can be drawn here.
			RenderSettings.skybox = SkyboxMaterials [Random.Range(0,9)];
			StartMissionText.text =  "Collect as many coins as you can and get reward.";
			HealthSlider.maxValue = 30f;
			HealthSlider.value = 30f;
			// 10000 seconds is about 2.8 hours, which keeps the 15-second and zero checks in
			// Update out of reach in normal play.
			MyTimer = 10000f;
			TimerObject.SetActive (false);
			CoinsObject.SetActive(true);
			Levels [10].SetActive (true);
            player.transform.position = StartingPositions [10].position;     
			player.transform.rotation = StartingPositions [10].rotation;
		
		}

		//##################################################################################################################################

	}


	void Update()  //This Function is called every frame
	{

        //#################################### Timer Calculation Phase   ####################################################################

        MyTimer -= Time.deltaTime;  //decrease the counter value
        // Example: MyTimer = 75.4 gives minutes = 1 and seconds = floor(75.4 − 60) = 15, which
        // displays as "1:15".
        int minutes = Mathf.FloorToInt(MyTimer / 60F);
		int seconds = Mathf.FloorToInt(MyTimer - minutes * 60);
		string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		TimerText.text = niceTime;
		CoinsText.text = "" + MyCoins;

        //#####################################################################################################################
      
        //if player press "Esc" Key the Pause Panel is active 
        if (!GamePausedPanel.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape)) 
            {

                GamePausedPanel.SetActive(true);
                Time.timeScale = 0.0f;

            }
        }
        else if(GamePausedPanel.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
        {

            GamePausedPanel.SetActive(false);
            // Resuming keeps time frozen while StartPanel is still shown, so Escape cannot start
            // the run early.
            Time.timeScale = StartPanel.activeInHierarchy ? 0.0f : 1.0f;

        }
      
   //if player complete the mission before timer end   
		if(MyTimer<=15)
		{
			// Running out of time goes to the same fail path as losing all health.
			if(MyTimer<=0)
			{
				if(!GameCompletePanel.activeInHierarchy)
				{

			           StartCoroutine (PanelDelay());

			    }
			}
			else
			{
				//if he won't complete the mission then give reward
				if(TimeCheckRewardedVideo == true && Advertisement.IsReady ())
				{
					// The offer appears only when the timer is between 0 and 15, the flag is still
					// set, and an ad is ready. Freezing time here also pauses the countdown until
					// My_Rewardtime or Canceladplay runs.
					TimeRewardRewardedVideo.SetActive(true);
					AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
					foreach (AudioSource a in audioSourceObjects) {
						a.mute = true;
						
					}
					Time.timeScale = 0f;
				}
				
			}
			
		}
        //if Health Bar is Zero then 
        if (HealthSlider.value <= 0 && (!GameCompletePanel.activeInHierarchy))
        {
            StartCoroutine(PanelDelay());
        } 
		
	}
    //Delay
    public IEnumerator PanelDelay()
    {

        // The driving controls and timer are hidden at once, and the fail panel follows after the
        // delay.
        brake.SetActive(false);
		Gas.SetActive (false);
		TimerObject.SetActive(false);
		// WaitForSeconds uses scaled time, so this wait does not advance while timeScale is 0.
		yield return new WaitForSeconds(1.5f);
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		foreach (AudioSource a in audioSourceObjects) {

			a.mute = true;
			
		}
		GameFailPanel.SetActive(true);
		// The fail screen leaves the game frozen until a button reloads a scene.
		Time.timeScale = 0f;
		
           
        
    }

    //#################################  Pause Functionality #####################################
    //Restart Button 
    public void RestartButton()
    {
        LoadingPanel.SetActive(true);
        
        // GameManagerMM reads "next" = 1 on Start and opens LevelSelectionPanel instead of the
        // main menu.
        PlayerPrefs.SetInt("next", 1);
        SceneManager.LoadScene("MainMenu");
		// SceneManager.LoadScene switches scenes at the end of the frame, so this call still runs.
		AdManagerNew.Ads ();
    }

    //next
    public void NextButton()
    {

        LoadingPanel.SetActive(true);
        
        PlayerPrefs.SetInt("next", 1);
        SceneManager.LoadScene("MainMenu");
        AdManagerNew.Ads ();
    }
    //Mainmenu
    public void MainmenuButton()
    {

        LoadingPanel.SetActive(true);
        
        // This does not write "next", so the menu opens according to whatever value is already
        // stored.
        SceneManager.LoadScene("MainMenu");
        AdManagerNew.Ads ();
    }
    //Resume Button
    public void ResumeButton()
    {

        GamePausedPanel.SetActive(false);
        // Matches the Escape resume rule, so a pause opened over StartPanel stays frozen.
        Time.timeScale = StartPanel.activeInHierarchy ? 0.0f : 1.0f;

    }
    //Pause Button
    public void PauseGameButton()
    {

        GamePausedPanel.SetActive(true);
        Time.timeScale = 0.0f;
    }
    //
    public void startButton()
    {
        // This is the only shown handler that ends the initial freeze set in Start.
        Time.timeScale = 1.0f;
        StartPanel.SetActive(false);

    }

    //Reward Time
    public void My_Rewardtime()
    {

        // Example: 12 s left becomes 42 s, which lifts the timer back above the 15-second offer
        // threshold.
        MyTimer=MyTimer + 30f;
		Time.timeScale = 1.0f;
		// ==================================   UNITY ADS CHECKS  =====================
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();

		foreach (AudioSource a in audioSourceObjects) {
			a.mute = false;
			
		}
		TimeRewardRewardedVideo.SetActive(false);
		TimeCheckRewardedVideo = false;
		// ==================================   ADS CHECKS End =====================
			}
    //Free System
    public void My_levelsGet()
    {
		Time.timeScale = 1.0f;

        // Increments the "unlock" key, which is separate from "unlocklevel", and sets "next" to 1
        // so that the menu opens on level selection.
        PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);
        PlayerPrefs.SetInt("next", 1);
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("MainMenu");
		
	}
	public void Canceladplay()
	{
		// Resumes play without adding time. With the flag cleared, the countdown continues to zero
		// and ends in PanelDelay.
		Time.timeScale = 1.0f;
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		
		foreach (AudioSource a in audioSourceObjects) {
			a.mute = false;
			
		}
		TimeRewardRewardedVideo.SetActive(false);
		TimeCheckRewardedVideo = false;
		
		        }



	public void SettingsBtn()
	{
		settingsPanel.SetActive (true);
		// The controller handlers below close this panel and restore timeScale to 1.
		Time.timeScale = 0;
	}
	public void tilt()
	{
		Time.timeScale = 1.0f;

		// The controller mapping used by these handlers is 1 for tilt, 2 for steering and 0 for
		// arrow buttons.
		rccMobileButtonsScript.ChangeController (1);
		settingsPanel.SetActive (false);
	}
	public void steering()
	{
		Time.timeScale = 1.0f;
		rccMobileButtonsScript.ChangeController (2);
		settingsPanel.SetActive (false);
	}
	public void arrowbuttons()
	{
		Time.timeScale = 1.0f;
		rccMobileButtonsScript.ChangeController (0);
		settingsPanel.SetActive (false);


	}
    //############################################ Demo Phase ######################################################
	//one time first time game play for Demo using IEnumerator  not as other functions are called
	public IEnumerator DemoRaceRoutine()
	{
		// Only the first tutorial panel waits 2 seconds. Each following routine waits 3 seconds of
		// scaled time and then freezes play behind its panel.
		yield return new WaitForSeconds (2.0f);

		RaceDemo.SetActive (true);  
		Time.timeScale = 0;
	}

	public IEnumerator DemoBrakeRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		BrakeDemo.SetActive (true);
		Time.timeScale = 0;
	}
	public IEnumerator DemoMovementRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		MovementDemo.SetActive (true);
		Time.timeScale = 0;
	}

	public IEnumerator DemoNitroRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		NitroDemo.SetActive (true);
		Time.timeScale = 0;
	}

	public IEnumerator DemoNitroStatusRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		NitroStatusDemo.SetActive (true);
		Time.timeScale = 0;
	}

	public IEnumerator DemoSettingRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		SettingDemo.SetActive (true);
		Time.timeScale = 0;
	}
	public IEnumerator DemoTimeRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		TimeDemo.SetActive (true);
		Time.timeScale = 0;
	}
	public IEnumerator DemopauseRoutine()
	{
		yield return new WaitForSeconds (3.0f);
		pauseDemo.SetActive (true);
		Time.timeScale = 0;
	}

	public void OKButton()
	{
		// Time must run again first, because each routine started below waits in scaled time.
		Time.timeScale = 1.0f;
		// Checks run in tutorial order, and the first visible panel is the one advanced.
		// Dismissing the Race panel is what marks the demo as seen.
		if (RaceDemo.activeInHierarchy) {

			PlayerPrefs.SetInt ("demo", 1);
			RaceDemo.SetActive (false);
			StartCoroutine(DemoBrakeRoutine());
		} else if (BrakeDemo.activeInHierarchy) {
			BrakeDemo.SetActive (false);
			StartCoroutine(DemoMovementRoutine());

		} else if (MovementDemo.activeInHierarchy) {
			MovementDemo.SetActive (false);
			StartCoroutine(DemoNitroRoutine());
		} else if (NitroDemo.activeInHierarchy) {
			NitroDemo.SetActive (false);
			StartCoroutine(DemoNitroStatusRoutine());
		} else if (NitroStatusDemo.activeInHierarchy) {
			NitroStatusDemo.SetActive (false);
			StartCoroutine(DemoSettingRoutine());
		} else if (SettingDemo.activeInHierarchy) {
			SettingDemo.SetActive (false);
			StartCoroutine(DemoTimeRoutine());
		} else if (TimeDemo.activeInHierarchy) {
			TimeDemo.SetActive (false);
			StartCoroutine(DemopauseRoutine());
		} else if (pauseDemo.activeInHierarchy) {
			// The pause panel is the last step, so no further routine is started.
			pauseDemo.SetActive (false);

		}
	}
}
