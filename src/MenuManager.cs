/*
 * Draws the game's main menu with immediate-mode GUI, sliding each button row into place by easing
 * position fractions toward fixed targets. Which row shows is decided each call by the static
 * flags isQuit, enterStore and levelScreen plus issetting: the main row, a settings row, a level
 * picker with a play or padlock tile, or a quit prompt. Awake restores the music and sound toggles
 * from PlayerPrefs before Start sets the off-screen starting offsets, starts analytics and ad
 * sessions, loads a bottom banner and caps stored item counts at 99. Level tiles unlock against
 * the stored "LevelStatus" value, and OnDestroy releases the banner that Start created.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class MenuManager : MonoBehaviour
{
	public AudioSource music;
	public GUISkin guiSkin;
	public GUISkin leaderguiSkin;

	

	/// <summary>
	/// True while the settings row replaces the main row; the settings back button and Escape clear
	/// it.
	/// </summary>
	public bool issetting =false;
	public Texture BG;
	public string bundleID, moreAppLink;

    /// <summary>
    /// Static, so it keeps its value across scene loads; while true the main and settings rows are
    /// hidden, and Escape clears it.
    /// </summary>
    public static bool enterStore;
    private bool buyRocket, buyHealth;
    private bool warr1 ;
    private bool warr2;
    
    
    /// <summary>
    /// Static like enterStore; Start resets it so the menu always opens on the main row.
    /// </summary>
    public static bool levelScreen;
    /// <summary>
    /// The level whose play or padlock tile is shown; each level button sets its own flag and
    /// clears the other four, so at most one is true.
    /// </summary>
    private bool level1,level2,level3,level4,level5;

   
	/// <summary>
	/// Set when Escape is pressed from the main row; while true only the quit prompt is drawn.
	/// </summary>
	public static bool isQuit = false;
	/// <summary>
	/// The move fields are positions as fractions of screen width or height; OnGUI eases one toward
	/// a target, so a value set off-screen (below 0 or above 1) slides in, and resetting it replays
	/// the slide.
	/// </summary>
	private float moveit;
	private float moveLevels;
	private float moveCaution;
    private float movedetails;
	private float moveExit;
	private float moveSetting;
    private float moveRocket;
    private float moveHealth;
    private float moveRDia;
    private float moveRGHButton;
    private float moveLR;
    private float moveLG;
    private float moveLM;
    private float moveLH;
    /// <summary>
    /// Drawn in place of a level's play tile while that level is still locked.
    /// </summary>
    public Texture locked;
  

    
  


    /// <summary>
    /// Creates the bottom banner that OnDestroy removes; it is called once from Start.
    /// </summary>
    void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

       // The banner sits at the bottom of the screen and is kept in bannerad for as long as this
       // menu exists; OnDestroy removes it.
       bannerad = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerad.LoadAd(request);

    }

    void OnDestroy()
    {
        bannerad.Destroy();
    }

    /// <summary>
    /// Runs before Start and rewrites both toggles so that anything other than exactly "False",
    /// including a missing key on a first run, is stored as "True", which lets OnGUI compare
    /// against "True" only.
    /// </summary>
    private void Awake()
    {
        // Time.smoothDeltaTime is scaled by timeScale, so a pause left at 0 by a previous scene
        // would freeze every slide-in animation.
        Time.timeScale = 1;
        music.enabled = true;
        AudioListener.volume = 1;
      

        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            music.enabled = false;
            PlayerPrefs.Save();

        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            music.enabled = true;
            PlayerPrefs.Save();

        }

        // Sound mutes the global AudioListener and so silences all audio, while the music toggle
        // only disables the music source.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            AudioListener.volume = 0;
            PlayerPrefs.Save();

        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
            PlayerPrefs.Save();

        }

    }

    // Use this for initialization
    void Start()
	{
        GoogleAnalyticsV3.instance.StartSession();

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        HZVideoAd.fetch("default");

        // levelScreen is static and could still be true from an earlier visit to this scene.
        levelScreen = false;
       

		// Starting offsets place every row off-screen; for example moveit at -0.3 puts the main
		// row above the top edge, and OnGUI eases it down to 0.3.
		moveit = -0.3f;
		moveLevels = -0.3f;
		moveCaution = 1.1f;
        movedetails = 1.1f;
        moveLR = 1.289f;
        moveLG = 1.385f;
        moveLH = 1.48f;
        moveLM = 1.691f;
        moveExit = -0.5f;
		moveSetting = -1.2f;
        moveRocket = -0.2f;
        moveHealth = 1.1f;
        moveRDia = 1f;
        moveRGHButton = 1.035f;
        warr1 = false;
        warr2 = false;

        RequestBanner();

        // Stored counts at or above 99 are rewritten as 99, so 120 becomes 99; lower counts are
        // left alone.
        if (PlayerPrefs.GetInt("RocketAmount") >= 99)
        {
            PlayerPrefs.SetInt("RocketAmount", 99);
        }

        if (PlayerPrefs.GetInt("HealthPacks") >= 99)
        {
            PlayerPrefs.SetInt("HealthPacks", 99);
        }
    }




    /// <summary>
    /// Unity can call OnGUI more than once per frame, once per GUI event, and each call advances
    /// the Lerp steps below.
    /// </summary>
    void OnGUI()
	{
       

        // With a factor of 5.5 × smoothDeltaTime, at 60 fps t ≈ 0.092, so the first call moves
        // -0.3 to about -0.245; each call closes about 9% of the remaining gap, approaching 0.3
        // without reaching it.
        moveit = Mathf.Lerp(moveit, 0.3f , 5.5f * Time.smoothDeltaTime);
	
		GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), BG);

        // The achievements and leaderboard buttons appear only in build scene 0. A signed-out
        // player is authenticated first, and the panel opens only if sign-in succeeds; a failure
        // does nothing.
        if (Application.loadedLevel ==0 && GUI.Button(new Rect((Screen.width * 0.575f), Screen.height * 0f, Screen.width * 0.2f, Screen.height * 0.3f), "", leaderguiSkin.customStyles[1]))
        {

            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success) Social.ShowAchievementsUI();
                });
            }
            else
            {
                Social.ShowAchievementsUI();
            }

        }


        if (Application.loadedLevel == 0 && GUI.Button(new Rect((Screen.width * 0.775f), Screen.height * 0f, Screen.width * 0.2f, Screen.height * 0.3f), "", leaderguiSkin.customStyles[0]))
        {

            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success) Social.ShowLeaderboardUI();
                });
            }
            else
            {
                Social.ShowLeaderboardUI();
            }


        }


        // Set after the two buttons above, which pass their style explicitly; every later button
        // draws with guiSkin.
        GUI.skin = guiSkin;

      


        // Font sizes scale with screen width in integer arithmetic: at 720 px style 6 gets
        // 21600/500 = 43 and style 5 gets 9360/500 = 18.
        guiSkin.customStyles[6].fontSize = ((Screen.width * 30)/500);
        guiSkin.customStyles[5].fontSize = ((Screen.width * 13)/500);


        // Escape (the Android back key) opens the quit prompt from the main row or the level
        // picker, and returns to the main row from settings or the store.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!issetting && !enterStore)
            {
                isQuit = true;
            }
            else
            {
                enterStore = false;
                issetting = false;
            }

        }

        // Only one of the main row and the settings row is drawn, and neither while an overlay
        // flag is set.
        if (!isQuit && !enterStore && !levelScreen)
        {

            


            if (issetting)
            {
                // Slides in from the left; its offset is -1.2 on first open and -0.5 after any
                // reset.
                moveSetting = Mathf.Lerp(moveSetting, 0, 5.5f * Time.smoothDeltaTime);

                // Each toggle draws the style of its current state, flips the stored string and
                // audio together, and saves at once so the choice survives a restart.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * moveSetting, Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[11]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        music.enabled = false;
                        PlayerPrefs.Save();
                    }

                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * moveSetting, Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
                        music.enabled = true;
                        PlayerPrefs.Save();
                    }
                }

                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    // The three settings buttons sit 0.35 screen widths apart and share
                    // moveSetting, so they slide in together.
                    if (GUI.Button(new Rect(Screen.width * (moveSetting + 0.35f), Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[13]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        AudioListener.volume = 0;
                        PlayerPrefs.Save();
                    }

                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * (moveSetting + 0.35f), Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[14]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
                        AudioListener.volume = 1;
                        PlayerPrefs.Save();
                    }
                }

                // Resets every offset so the next screen replays its slide-in, then returns to the
                // main row.
                if (GUI.Button(new Rect(Screen.width * (moveSetting + 0.7f), Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[21]))
                {

                    moveLevels = -0.3f;
                    moveit = -0.3f;
                    moveCaution = 1.1f;

                    moveExit = -0.5f;
                    moveSetting = -0.5f;
                    moveRocket = -0.2f;
                    moveHealth = 1.1f;
                    warr1 = false;
                    warr2 = false;
                    moveRDia = 1f;
                    moveRGHButton = 1.035f;

                    moveLR = 1.289f;
                    moveLG = 1.385f;
                    moveLH = 1.48f;
                    moveLM = 1.691f;

                    issetting = false;
                }

            }




            else
            {
                // Opens settings and also shows a video ad, but only when the "default" placement
                // fetched in Start is ready.
                if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * moveit, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[8]))
                {
                    issetting = true;
                    if (HZVideoAd.isAvailable("default"))
				    {
					    HZVideoAd.show("default");
				    }
                }

                // Play shows an interstitial, logs the choice, resets the offsets and switches to
                // the level picker; moveit returns to -0.3 so the main row slides in again later.
                if (GUI.Button(new Rect(Screen.width * 0, Screen.height * moveit, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[1]))
                {
                    HZInterstitialAd.show("default");
                    GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "Play", 1);

                    moveit = -0.3f;
                    moveLevels = -0.3f;
                    moveCaution = 1.1f;

                    moveExit = -0.5f;
                    moveSetting = -0.5f;
                    moveRocket = -0.2f;
                    moveHealth = 1.1f;
                    warr1 = false;
                    warr2 = false;
                    moveRDia = 1f;
                    moveRGHButton = 1.035f;

                    moveLR = 1.289f;
                    moveLG = 1.385f;
                    moveLH = 1.48f;
                    moveLM = 1.691f;
                    issetting = false;

                    levelScreen = true;
                }

                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * moveit, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[4]))
                {
                    Application.OpenURL(moreAppLink);
                    GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "More Apps", 1);
                }

                // The store listing address is escaped with EscapeDataString so its own query
                // characters survive as the single u parameter of the share link.
                if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * moveit, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[7]))
                {
                    Application.OpenURL("http://www.facebook.com/sharer.php?u=" + System.Uri.EscapeDataString("https://play.google.com/store/apps/details?id=" + bundleID));
                    GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "Share", 1);
                }
            }





        }

	
		if (levelScreen)
        {
			// The picker row slides down from above like the main row; the fourth button is the
			// back button.
			moveLevels = Mathf.Lerp(moveLevels, 0.3f, 5.5f * Time.smoothDeltaTime);

            // Choosing a level resets moveCaution to 1.1, so that level's tile slides in again
            // from the right edge.
            if (GUI.Button(new Rect(Screen.width * 0, Screen.height * moveLevels, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[22]))
            {
               
                moveCaution = 1.1f;

                level2 = false;
                level3 = false;
                level4 = false;
                level5 = false;
               
                level1 = true;
                GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "Level1", 1);
               
            }

            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * moveLevels, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[23]))
            {
                
                moveCaution = 1.1f;

                level1 = false;
                level3 = false;
                level4 = false;
                level5 = false;
                
                level2 = true;
                GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "Level2", 1);
            }

            if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * moveLevels, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[24]))
            {
                
                moveCaution = 1.1f;

                level2 = false;
                level1 = false;
                level4 = false;
                level5 = false;
               
                level3 = true;
                GoogleAnalyticsV3.instance.LogEvent("Dinosaur Game", "Menu", "Level3", 1);
            }

            // Back to the main row, with every offset reset so both rows replay their slide-in.
            if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * moveLevels, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[21]))
            {
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = 1.1f;

                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1f;
                moveRGHButton = 1.035f;

                moveLR = 1.289f;
                moveLG = 1.385f;
                moveLH = 1.48f;
                moveLM = 1.691f;
                levelScreen = false;
                
            }

            // Level n needs LevelStatus ≥ n − 1, and a missing key reads as 0, so level 1 is
            // always open. With LevelStatus 1, levels 1 and 2 are playable and level 3 shows the
            // padlock.
            if (level1)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0, 5.5f * Time.smoothDeltaTime);

                if (PlayerPrefs.GetInt("LevelStatus") >= 0)
                {

                    // Each level's tile sits in the top row directly above its own level button,
                    // offset by 0, 0.25 or 0.5 screen widths.
                    if (GUI.Button(new Rect(Screen.width * moveCaution, Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[27]))
                    {

                        // The scene index equals the level number.
                        SceneManager.LoadScene(1);
                        Load();
                    }

                }
                else
                {
                    // The padlock shows while blinking is true. Its first draw schedules Blink in
                    // 0.7 s and clears once, so only one Invoke is pending; Blink hides it for 0.3
                    // s, giving a cycle of about one second.
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * moveCaution, Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), locked);
                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }

                }
            }

            if (level2)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0, 5.5f * Time.smoothDeltaTime);

                if (PlayerPrefs.GetInt("LevelStatus") >= 1)
                {

                    if (GUI.Button(new Rect(Screen.width * (moveCaution + 0.25f), Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[27]))
                    {

                        SceneManager.LoadScene(2);
                        Load();
                    }

                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * (moveCaution + 0.25f), Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), locked);
                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }

                }
            }

            if (level3)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0, 5.5f * Time.smoothDeltaTime);

                if (PlayerPrefs.GetInt("LevelStatus") >= 2)
                {

                    if (GUI.Button(new Rect(Screen.width * (moveCaution + 0.5f), Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), "", guiSkin.customStyles[27]))
                    {

                        SceneManager.LoadScene(3);
                        Load();
                    }

                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * (moveCaution + 0.5f), Screen.height * 0, Screen.width * 0.25f, Screen.width * 0.25f), locked);
                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }

                }
            }

            
        }

	// Clearing levelScreen and issetting on every call means that cancelling from here always
	// lands on the main row.
	if (isQuit)
	{
			levelScreen = false;
			issetting = false;
			moveExit = Mathf.Lerp(moveExit, 0, 5.5f * Time.smoothDeltaTime);

			// Three buttons share moveExit and sit 0.35 screen widths apart: quit, cancel and the
			// store page.
			if (GUI.Button(new Rect(Screen.width * moveExit, Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[9])) {
				Application.Quit ();
			}


			// Cancel resets every offset and clears isQuit, returning to the main row.
			if (GUI.Button(new Rect(Screen.width * (moveExit + 0.35f), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[10])) {
				
                    moveit = -0.3f;
                    moveLevels = -0.3f;
                    moveCaution = 1.1f;
                    movedetails = 1.1f;

                    moveExit = -0.5f;
                    moveSetting = -0.5f;
                    moveRocket = -0.2f;
                    moveHealth = 1.1f;
                    warr1 = false;
                    warr2 = false;
                    moveRDia = 1f;
                    moveRGHButton = 1.035f;

                    moveLR = 1.289f;
                    moveLG = 1.385f;
                    moveLH = 1.48f;
                    moveLM = 1.691f;
                    isQuit = false;
				
			}

			// Opens this app's own store listing, built from bundleID.
			if (GUI.Button(new Rect(Screen.width * (moveExit + 0.7f), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[28])) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleID);
				}

		}
  
    }

    /// <summary>
    /// Shared by all three level tiles, so only one blink cycle runs however often the selection
    /// changes.
    /// </summary>
    bool blinking=true;
    bool once = true;
    /// <summary>
    /// Hides the padlock and re-arms once, so the next visible draw schedules the following blink.
    /// </summary>
    void Blink()
    {
       
        blinking = false;
        once = true;
        Invoke("BlinkTrue", 0.3f);
    }
    void BlinkTrue()
    {
       
        
        blinking = true;
        
    }


    /// <summary>
    /// Shows the handheld spinner after a level's scene has been requested.
    /// </summary>
    void Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);

        Handheld.StartActivityIndicator();


    }

    

    BannerView bannerad;
}
