using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/// <summary>
/// Main menu controller that handles the sound toggle, the flow between panels, level selection and
/// quitting.
/// </summary>
public class GameManagerMM : MonoBehaviour {

	public AudioSource Asource;             //Initialize audio sources
	public AudioClip Aclip;                 //Initialize Audio clips

    //==================================  Panels Phase ===============================================
	public GameObject MainMenuPanel;        
	public GameObject GaragePanel;
	public GameObject LevelSelectionPanel;
	public GameObject QuitPanel;
	public GameObject ModePanel;
	public GameObject notEnoughPricePanel;
    //==================================   Panels Phase End ===============================================
    
	public GameObject sound;
	public Sprite soundOn;
	public Sprite soundOff;


	public GameObject Players;
	public Text CoinText1;		
	
	public GameObject loadingScreen;

    //Start Functon is called In the Beginning
	void Start () 
	{   
	
	    // The second argument turns on test mode, and the game id here is a placeholder value.
	    Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);

	   	Screen.SetResolution (1280,800,true);
	
		//===============================================================
		// To check sound is ON or OFF
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		// A "Sound" value of 0 or unset means sound on, and 1 means muted; this reading must match
		// the gameplay scene.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {  //if sound is On
			foreach (AudioSource a in audioSourceObjects) {
				a.mute = false;
				
			}
			
		} else if (PlayerPrefs.GetInt ("Sound", 0) == 1) { //if Sound is off
			foreach (AudioSource a in audioSourceObjects) {
				
				a.mute = true;
				
			}
			sound.GetComponent<Image>().sprite = soundOff;
			
		}
		//============================================================================
        
		if (PlayerPrefs.GetInt ("next", 0) == 1) {   //Return straight to level selection
			
        LevelSelectionPanel.SetActive (true);   
			MainMenuPanel.SetActive (false);
		}

	}
	//Function called after Update function, late in the frame
	void LateUpdate()
	{
	   // Update Coins
			CoinText1.text = string.Empty +  PlayerPrefs.GetInt ("coins", 0);

         // if esc key is pressed 
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(MainMenuPanel.activeInHierarchy)
			{
				
				QuitPanel.SetActive(true);
				MainMenuPanel.SetActive(false);

			}
			else if(QuitPanel.activeInHierarchy)
			{
				MainMenuPanel.SetActive(true);
				QuitPanel.SetActive(false);

			}
		}

	}

	/// <summary>
	/// Flips the saved "Sound" flag and applies it to every AudioSource in the scene, updating the
	/// button sprite to match.
	/// </summary>
	public void SoundOnOff()   //sound Button On Garage Panel to On/Off Sound
	{
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {

			PlayerPrefs.SetInt ("Sound", 1);
			foreach (AudioSource a in audioSourceObjects) {
			
				a.mute = true;
			
			}
			sound.GetComponent<Image>().sprite = soundOff;
		
		} else if (PlayerPrefs.GetInt ("Sound", 0) == 1) {

			PlayerPrefs.SetInt ("Sound", 0);
			foreach (AudioSource a in audioSourceObjects) {

				a.mute = false;

			}
			sound.GetComponent<Image>().sprite = soundOn;
		
		}
	}

	#region MainMenuPhase

	public void playButton ()
	{
		Asource.PlayOneShot (Aclip);    //Play start sound on button click 
		GaragePanel.SetActive (true);   // After clicking on Play Button Garage Panel is activated 
		MainMenuPanel.SetActive (false); //and Mainmenu panel is deactivated 

	}

	public void RateUs ()    //Link on RateUs Button To your Application on the Google Play
	{
		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.stuntracer");
	}

	public void QuitButton ()  //Panel open on Quit Button 
	{
		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		QuitPanel.SetActive (true);  //Quit Panel is active 
		MainMenuPanel.SetActive (false); //MainMenu Panel is deactivated 
	}

	public void moreGames ()  //Link On more game Button
	{

		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void QuitYes ()          //Game quit
	{   
		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		Application.Quit ();
	}

	public void QuitNo ()								// Quit Panel
	{
		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		QuitPanel.SetActive (false);
		MainMenuPanel.SetActive (true);

	}

	/// <summary>
	/// Goes back one step in the order main menu, garage, mode, level selection, and also leaves
	/// the not enough price panel, then requests a video ad in every case.
	/// </summary>
	public void BackButton ()  //to activate selected panel and deactivate another panel and charstors.
	{
		Asource.PlayOneShot (Aclip); //Play start sound on button click 
		if (LevelSelectionPanel.activeInHierarchy) {

			ModePanel.SetActive (true);
			LevelSelectionPanel.SetActive (false);
		} else if (GaragePanel.activeInHierarchy) {
			MainMenuPanel.SetActive (true);
			GaragePanel.SetActive (false);
			// Garage preview cars 0 to 10 are hidden, so Players needs at least 11 children.
			Players.transform.GetChild (0).gameObject.SetActive (false);
			Players.transform.GetChild (1).gameObject.SetActive (false);
			Players.transform.GetChild (2).gameObject.SetActive (false);
			Players.transform.GetChild (3).gameObject.SetActive (false);
			Players.transform.GetChild (4).gameObject.SetActive (false);
			Players.transform.GetChild (5).gameObject.SetActive (false);
			Players.transform.GetChild (6).gameObject.SetActive (false);
			Players.transform.GetChild (7).gameObject.SetActive (false);
			Players.transform.GetChild (8).gameObject.SetActive (false);
			Players.transform.GetChild (9).gameObject.SetActive (false);
			Players.transform.GetChild (10).gameObject.SetActive (false);
		} else if (ModePanel.activeInHierarchy) {
			ModePanel.SetActive (false);
			GaragePanel.SetActive (true);
			
		}
		else if (notEnoughPricePanel.activeInHierarchy) {
			GaragePanel.SetActive (true);
			notEnoughPricePanel.SetActive (false);
			
		}

		AdManagerNew.VideoAds ();  //To show video Ad
	}
    #endregion	
    #region LevelPhase

    /// <summary>
    /// LevelN stores N minus 1 as "unlocklevel", which GameManagerGP uses as the index for its
    /// level arrays.
    /// </summary>
    public void Level1()
	{
		Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt ("unlocklevel", 0);
		
		loadingScreen.SetActive(true);      //To on Loading screen  and load next level
		SceneManager.LoadScene("GP");
		

	}
	
	public void Level2()
	{  Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",1);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level3()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",2);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level4()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",3);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level5()
	{ Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",4);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	public void Level6()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",5);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level7()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",6);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level8()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",7);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level9()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",8);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	
	public void Level10()
	{   Asource.PlayOneShot(Aclip);
		PlayerPrefs.SetInt("unlocklevel",9);

		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}
	public void FreeMode()  //Free mode (Emulator)
	{   Asource.PlayOneShot(Aclip);
		// Value 10 selects the free mode setup in GameManagerGP instead of a timed level.
		PlayerPrefs.SetInt("unlocklevel",10);   //After setting number =10 load Environment from GameManagerGP script for 10 level
		
		loadingScreen.SetActive(true);
		SceneManager.LoadScene("GP");
		
		
	}



	#endregion
	

	public void ChallengeMode()
	{Asource.PlayOneShot(Aclip);
		LevelSelectionPanel.SetActive (true);
		ModePanel.SetActive (false);
	}

	public void playerprefsdelete()
	{
		// Deletes every saved key, including coins, car, sound and the tutorial flag.
		PlayerPrefs.DeleteAll ();

	}
}
