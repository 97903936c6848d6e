/*
 * Runs one hunting level: it tracks a countdown and the player's health, draws the in-game HUD
 * with Unity's immediate-mode GUI, and switches to a pause dialog or an end-of-level screen.
 * Update checks the clock and friendly fire and can drive playerHealth to zero, and OnGUI treats
 * zero health as the single trigger for the results screen, whether the level was cleared, time
 * ran out or the player died. Start must run before the first OnGUI pass because it locates the
 * CheckDestinationPoints and Gun objects that both methods dereference. Money, best scores, kill
 * totals, ammo and health packs are kept across sessions in PlayerPrefs under per-level keys, and
 * Google Mobile Ads interstitials are shown at most once per load on pause and once on game over.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public Texture blood;
    public bool isDeathAds = true;
    public AudioSource music;
    public static bool gotAmmo;
    private int gunchanger;
    public AudioClip explosionSound;
    public static bool isGamePaused;
    public static bool isGameOver = true;
    public AudioClip GameOverShout;
    public AudioClip playerDamage;
    public bool ShoutStatus;
    public float gameScore;
    public float gameBestScore;
    public static int score;
    public int killedAll;
    public int bestScore;
    public static bool isPause;
    public static bool isHideCrossOver;
    public GUISkin guiSkin;
    public Texture texPause;
    public Texture Strip;
    public Texture gameOverFailedTexture;
    public Texture gameOverClearedTexture;
    public Texture gamePause;
    public Texture shootTex;
    public static bool isSnipper;
    private int timeReload;
    public static bool isReadarShow;
    public static bool isTextureFireZoom;
    /// <summary>
    /// Countdown deadline in absolute Time.time seconds; the time left is always computed as
    /// timeRemaining minus Time.time rather than being decremented.
    /// </summary>
    private float clockFGMaxWidth;
    /// <summary>
    /// Health on a 0-100 scale, used only while playerHealth is still exactly 1000; after the first
    /// hit it is overwritten with playerHealth and read on the 0-1000 scale.
    /// </summary>
    private float currentHealth;
    private float btnHealthX;
    private float btnHealthY;
    private float btnHealthWidth;
    private float btnHealthHeight;
    /// <summary>
    /// Width in pixels of the health bar drawn by DrawHealthBar, recomputed on each GUI pass with
    /// health above zero.
    /// </summary>
    private float newBarWidth;
    public HeliActivationAttack haA;
    public static bool levelClearEscPressed;
    public static bool help;
    public FPSController fpsController;
    public FPSInputController fpsInputController;
    public GunHanddle gunHandle;
    private GunHanddle gunHanddle;
    public static bool isRedarShowing;
    public bool pause_Ad;
    /// <summary>
    /// Health on a 0-1000 scale; reaching zero or below is what OnGUI takes as the end of the
    /// round, for any cause.
    /// </summary>
    public float playerHealth = 1000;
    /// <summary>
    /// Captured when the component is constructed, so every layout rectangle built from SW and SH
    /// uses the screen size at that moment.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;
    public float timeRemaining; //remaining time
    public float initialTime;   //initial time
    public float timeConsumed;
    public int timeleft;
    public CheckDestinationPoints CheckE;
    public Gun GEnable;
    public bool gameover;
    /// <summary>
    /// Scratch state for the results screen: gameover lets the scoring block run on only the first
    /// GUI pass after health reaches zero, and onlyonce keeps the clip, health-pack and bonus
    /// additions from being applied twice.
    /// </summary>
    private int index;
    public float Sensitivity;
    private int guninfo;
    private float movePause;
    public string Bird1;
    public string Bird2;
    public string Bird3;
    public int HuntCondition;
    public int BirdsAllCondition;
    public int Bird1Condition;
    public int Bird2Condition;
    public int Bird3Condition;
    private bool pauseAd;
    private bool dealthAd;
    public string Birds = "Birds";
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    private bool onlyonce = true;

    /// <summary>
    /// Creates a new interstitial for the ad unit below and starts loading it; the ad is shown
    /// later only once IsLoaded reports true.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Initialize an InterstitialAd.
        this.interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }
    private void OnDestroy()
    {
        this.interstitial.Destroy();
    }
    /// <summary>
    /// Sets per-level ammo state and applies the stored audio preferences before any Start runs.
    /// </summary>
    private void Awake()
    {
        if (Application.loadedLevelName == "Level1")
        {
            gotAmmo = false;
        }
        else
        {
            gotAmmo = true;
        }
        // Music is disabled only when the stored string is exactly "False"; a missing key reads as
        // empty and leaves music on.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            music.enabled = false;
        }
        else
        {
            music.enabled = true;
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0f;
        }
        else
        {
            // Any value other than "False", including a missing key, is normalised to "True" so
            // later reads find an explicit setting.
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1f;
        }
    }
    /// <summary>
    /// Runs each frame: ends the round when the clock hits zero or an innocent animal was shot, and
    /// keeps the per-level money record in PlayerPrefs up to date.
    /// </summary>
    private void Update()
    {
        //end the game when time's up
        if ((timeRemaining - Time.time) <= 0)
        {
            // On time-up the level counts as cleared only if the hunt count reached
            // Bird1Condition, for example 8 kills against a condition of 8 sets gameEnd; 7 leaves
            // it false and the round ends as a failure.
            if (StatisticsAll.rightCount >= Bird1Condition)
            {
                CheckE.gameEnd = true;
            }
            else
            {
                CheckE.gameEnd = false;
            }
            // Zero health is the shared trigger that OnGUI turns into the game-over or
            // level-cleared screen.
            playerHealth = 0;
            ShoutStatus = false;
        }
        if (StatusE.friendlyFire)
        {
            playerHealth = 0;
        }
        if (Application.loadedLevelName == "Level1")
        {
            // Each level has its own record key, and the stored value only grows: it is replaced
            // only when the current run's money is higher.
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal"))
            {
                PlayerPrefs.SetInt("MoneyTotal", StatisticsAll.moneyAll);
            }
        }
        else if (Application.loadedLevelName == "Level2")
        {
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal2"))
            {
                PlayerPrefs.SetInt("MoneyTotal2", StatisticsAll.moneyAll);
            }

        }
        else if (Application.loadedLevelName == "Level3")
        {
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal3"))
            {
                PlayerPrefs.SetInt("MoneyTotal3", StatisticsAll.moneyAll);
            }
        }
    }
    /// <summary>
    /// Resets the shared static counters and flags, finds the scene objects the GUI relies on,
    /// records the current level number and starts the countdown.
    /// </summary>
    private void Start()
    {
        StatusE.friendlyFire = false;
        pauseAd = true;
        dealthAd = true;
        // Requested at level start so an ad has time to load before the player pauses or dies.
        RequestInterstitial();
        StatisticsAll.moneyAll = 0;
        haA = FindObjectOfType(typeof(HeliActivationAttack)) as HeliActivationAttack;
        CheckE = FindObjectOfType(typeof(CheckDestinationPoints)) as CheckDestinationPoints;
        PlayerPrefs.Save();
        if (Application.loadedLevelName == "Level1")
        {
            // The Level key records the last level number started; only Level1 also sends an
            // analytics screen event.
            PlayerPrefs.SetInt("Level", 1);
            GoogleAnalyticsV3.instance.LogScreen("Level1");
            PlayerPrefs.Save();
        }
        else if (Application.loadedLevelName == "Level2")
        {
            PlayerPrefs.SetInt("Level", 2);
            PlayerPrefs.Save();
        }
        else if (Application.loadedLevelName == "Level3")
        {
            PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.Save();
        }
        else if (Application.loadedLevelName == "Level4")
        {
            PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.Save();
        }
        else if (Application.loadedLevelName == "Level5")
        {
            PlayerPrefs.SetInt("Level", 5);
            PlayerPrefs.Save();

        }
        // Arms the one-shot results-scoring block in OnGUI and the time-up shout handling for this
        // run.
        gameover = true;
        ShoutStatus = true;
        // Buttons start half a screen width off to the left and slide in as movePause is eased
        // toward zero.
        movePause = -0.5f;
        timeRemaining = Time.time + initialTime;
        GEnable = FindObjectOfType(typeof(Gun)) as Gun;
        CheckE.enabled = true;
        // Time scale persists across scene loads, so it is reset here in case the previous scene
        // was left paused.
        Time.timeScale = 1;
        // While help is true the HUD and health bar are hidden; the first OnGUI pass clears it and
        // restarts the countdown from that moment.
        help = true;
        isRedarShowing = false;
        levelClearEscPressed = false;
        score = 0;
        gameScore = 0;
        loadResources();
        playerHealth = 1000;
        loadResources();
        currentHealth = 100;
        // Bar width is half the screen height, for example 360 pixels at a height of 720, so on a
        // full bar newBarWidth is 100/100 times 360.
        btnHealthWidth = (SH) * 0.5f;
        btnHealthHeight = (SH) * 0.1f;
        btnHealthX = (SW) * 0.122f;
        btnHealthY = (SH) * 0;
        isPause = false;
        gunHanddle = GetComponent<GunHanddle>();
        StatisticsAll.rightCount = 0;
    }
    void loadResources()
    {
    }
    void ShowAdds()
    {
        isDeathAds = false;

    }
    /// <summary>
    /// Clears both blood-overlay flags; it is scheduled 0.3 seconds after an overlay is drawn so
    /// the flash ends even if the flags are not cleared elsewhere.
    /// </summary>
    void delayIt()
    {
        MarineTroopHitDownRun.isDrawBloodTexture1 = false;
        HeliActivationAttack.isDrawBloodTexture1 = false;
    }
    void delayItfirst()
    {
    }
    /// <summary>
    /// Called one or more times per frame; draws the HUD, pause dialog or results screen according
    /// to isPause, help and playerHealth, and performs end-of-round scoring once.
    /// </summary>
    void OnGUI()
    {
        if (CheckE.gameEnd || playerHealth <= 0 || timeleft <= 0)
        {
            // Leaves sniper zoom before any end screen so the GUI is not drawn over a zoomed view.
            if (GEnable.Zooming)
            {
                gunHandle.Zoom();
            }
        }

        if (CheckE.gameEnd)
        {
            // A cleared level is routed through GameEnd, which zeroes health so the shared results
            // branch below takes over; movement and shooting are disabled at once.
            Invoke("GameEnd", 0);
            fpsController.enabled = false;
            gunHandle.enabled = false;
            fpsInputController.enabled = false;
        }
        if (help)
        {
            // Restarting the deadline here makes the countdown begin at the first GUI pass instead
            // of at Start.
            help = false;
            timeRemaining = Time.time + initialTime;
            timeConsumed = Time.time;
        }
        // The damage flags are set by the enemy scripts; a full-screen blood texture is drawn and
        // a clear is queued, but not once the level is cleared.
        if (MarineTroopHitDownRun.isDrawBloodTexture1 && !CheckE.gameEnd)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
            Invoke("delayIt", 0.3f);

        }
        if (HeliActivationAttack.isDrawBloodTexture1 && !CheckE.gameEnd)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
            Invoke("delayIt", 0.3f);

        }

        GUI.skin = guiSkin;

        // Font sizes scale with screen width using integer division, for example a width of 1000
        // gives 17000 / 500 = 34 points.
        guiSkin.customStyles[2].fontSize = (Screen.width * 17) / 500;
        guiSkin.customStyles[3].fontSize = (Screen.width * 17) / 500;
        guiSkin.customStyles[7].fontSize = (Screen.width * 17) / 500;
        guiSkin.customStyles[8].fontSize = (Screen.width * 17) / 500;

        if (!isPause && playerHealth > 0)
        {
            GUI.depth = 0;
            if (!help) DrawGamePlayGUI();
        }
        if (isPause && playerHealth > 0)
        {
            DrawPauseDialog();
        }
        guiSkin.customStyles[1].fontSize = (Screen.width * 15) / 500;
        if (playerHealth > 0)
        {

            // Exactly 1000 means untouched, so the 0-100 value gives a full bar; otherwise the bar
            // is playerHealth over 1000, for example 600 health gives 0.6 times btnHealthWidth.
            if (playerHealth == 1000)
            {
                newBarWidth = (currentHealth / 100) * btnHealthWidth;
            }
            else
            {
                currentHealth = playerHealth;
                newBarWidth = (currentHealth / 1000) * btnHealthWidth;
            }
            if (!help && !isPause)
            {
                GUI.DrawTexture(new Rect(SW * 0.08f, SH * -0.001f, Screen.width * 0.92f, Screen.height * 0.101f), Strip);
                GUI.Label(new Rect(SW * 0.01f, SH * 0.12f, SW * 0.1f, SH * 0.1f), Bird1 + StatisticsAll.rightCount + "/" + Bird1Condition, guiSkin.customStyles[7]);

                // Pads the run's money to four digits by prefixing zeros: 7 becomes "0007", 45
                // becomes "0045", and 1000 or more is shown as is.
                if (StatisticsAll.moneyAll < 10)
                {
                    GUI.Label(new Rect(SW * 0.25f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "000" + StatisticsAll.moneyAll, guiSkin.customStyles[2]);
                }
                else if (StatisticsAll.moneyAll < 100)
                {
                    GUI.Label(new Rect(SW * 0.25f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00" + StatisticsAll.moneyAll, guiSkin.customStyles[2]);
                }
                else if (StatisticsAll.moneyAll < 1000)
                {
                    GUI.Label(new Rect(SW * 0.25f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "0" + StatisticsAll.moneyAll, guiSkin.customStyles[2]);
                }
                else
                {
                    GUI.Label(new Rect(SW * 0.25f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "" + StatisticsAll.moneyAll, guiSkin.customStyles[2]);
                }
                // Shows the stored best money for the current level with the same zero padding;
                // levels other than these three draw no best value.
                if (Application.loadedLevelName == "Level1")
                {
                    if (PlayerPrefs.GetInt("MoneyTotal") < 10)
                    {
                        GUI.Label(new Rect(SW * 0.585f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "000" + PlayerPrefs.GetInt("MoneyTotal"), guiSkin.customStyles[2]);
                    }
                    else if (PlayerPrefs.GetInt("MoneyTotal") < 100)
                    {
                        GUI.Label(new Rect(SW * 0.585f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00" + PlayerPrefs.GetInt("MoneyTotal"), guiSkin.customStyles[2]);
                    }
                    else if (PlayerPrefs.GetInt("MoneyTotal") < 1000)
                    {
                        GUI.Label(new Rect(SW * 0.585f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "0" + PlayerPrefs.GetInt("MoneyTotal"), guiSkin.customStyles[2]);
                    }
                    else
                    {
                        GUI.Label(new Rect(SW * 0.585f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "" + PlayerPrefs.GetInt("MoneyTotal"), guiSkin.customStyles[2]);
                    }
                }
                else if (Application.loadedLevelName == "Level2")
                {
                    if (PlayerPrefs.GetInt("MoneyTotal2") < 10)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "000" + PlayerPrefs.GetInt("MoneyTotal2"), guiSkin.customStyles[2]);
                    }
                    else if (PlayerPrefs.GetInt("MoneyTotal2") < 100)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00" + PlayerPrefs.GetInt("MoneyTotal2"), guiSkin.customStyles[2]);
                    }
                    else if (PlayerPrefs.GetInt("MoneyTotal2") < 1000)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "0" + PlayerPrefs.GetInt("MoneyTotal2"), guiSkin.customStyles[2]);
                    }
                    else
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "" + PlayerPrefs.GetInt("MoneyTotal2"), guiSkin.customStyles[2]);
                    }
                } else if (Application.loadedLevelName == "Level3")
                {
                    if (PlayerPrefs.GetInt("MoneyTotal3") < 10)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "000" + PlayerPrefs.GetInt("MoneyTotal3"), guiSkin.customStyles[2]);
                    } else if (PlayerPrefs.GetInt("MoneyTotal3") < 100)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00" + PlayerPrefs.GetInt("MoneyTotal3"), guiSkin.customStyles[2]);
                    }
                    else if (PlayerPrefs.GetInt("MoneyTotal3") < 1000)
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "0" + PlayerPrefs.GetInt("MoneyTotal3"), guiSkin.customStyles[2]);
                    } else
                    {
                        GUI.Label(new Rect(SW * 0.6f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "" + PlayerPrefs.GetInt("MoneyTotal3"), guiSkin.customStyles[2]);
                    }
                }

                // Whole seconds left, floored; for example 75.6 seconds gives 75, shown with a
                // minutes part of 75 / 60 = 1 and a seconds part of 75 % 60 = 15.
                timeleft = Mathf.FloorToInt(timeRemaining - Time.time);
                // Two-digit seconds take the first group of branches, so 75 renders as "00:0 1:15"
                // and 130 renders as "00:02: 10"; single-digit seconds get an extra "0", so 65
                // renders as "00:0 1:05".
                if (timeleft % 60 > 9)
                {
                    if (timeleft / 60 == 1 && timeleft >= 20)
                    {
                        GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0 " + timeleft / 60 + ":" + timeleft % 60, guiSkin.customStyles[2]);
                }
                    else if (timeleft / 60 == 1 && timeleft%60 >= 10 && timeleft % 60 < 20)
                    {
                        GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0 " + timeleft/60 + ": " + timeleft%60, guiSkin.customStyles[2]);
                    }
                    else if (timeleft / 60 >= 2 && timeleft % 60 >= 10 && timeleft % 60 < 20)
                    {
                        GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0" + timeleft/60 + ": " + timeleft%60, guiSkin.customStyles[2]);
                    }
                    else
                    {
                    GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0" + (timeleft / 60) + ":" + timeleft % 60, guiSkin.customStyles[2]);
                    }
                }
                else
                {
                    if(timeleft/60 == 1)
                    {
                        GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0 " + (timeleft / 60) + ":0" + timeleft % 60, guiSkin.customStyles[2]);
                    }
                    else
                    {
                        GUI.Label(new Rect(SW * 0.83f, SH * 0.025f, SW * 0.1f, SH * 0.1f), "00:0" + (timeleft / 60) + ":0" + timeleft % 60, guiSkin.customStyles[2]);
                    }
                }
            }
        }
        if (playerHealth <= 0)
        {
            // The death interstitial is shown at most once per level load and only if it has
            // finished loading; otherwise the game-over screen appears without an ad.
            if (dealthAd && interstitial.IsLoaded())
            {
                interstitial.Show();
                dealthAd = false;
                GoogleAnalyticsV3.instance.LogScreen("Game Over");
            }
            if (ShoutStatus == true && !CheckE.gameEnd && timeleft > 0)
            {
                ShoutStatus = false;
            }

            // Freezes gameplay: time scale zero, destination checks and movement disabled, and any
            // pending blood overlay cleared so it is not left on the results screen.
            isPause = true;
            CheckE.enabled = false;
            Time.timeScale = 0;
            MarineTroopHitDownRun.isDrawBloodTexture1 = false;
            HeliActivationAttack.isDrawBloodTexture1 = false;
            fpsController.enabled = false;
            fpsInputController.enabled = false;
            gunHandle.enabled = true;

            // Friendly fire takes precedence; the time-up message appears only when the level was
            // not cleared and the deadline has passed.
            if (StatusE.friendlyFire)
            {
                GUI.Label(new Rect(SW * 0.2f, SH * 0.2f, SW * 0.1f, SH * 0.1f), "You Killed an Innocent Animal", guiSkin.customStyles[7]);
            }
            else if(!CheckE.gameEnd && ((timeRemaining - Time.time) <= 0))
            {
                GUI.Label(new Rect(SW * 0.2f, SH * 0.2f, SW * 0.1f, SH * 0.1f), "TIme Up: Level hunt Incomplete", guiSkin.customStyles[7]);
            }


            // Runs on only the first GUI pass after death because gameover is cleared inside, so
            // totals are not added repeatedly across OnGUI calls.
            if (gameover)
            {
                if (Application.loadedLevelName == "Level1")
                {
                    if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal"))
                    {
                        PlayerPrefs.SetInt("MoneyTotal", StatisticsAll.moneyAll);
                    }
                }
                else if (Application.loadedLevelName == "Level2")
                {
                    if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal2"))
                    {
                        PlayerPrefs.SetInt("MoneyTotal2", StatisticsAll.moneyAll);
                    }
                }
                else if (Application.loadedLevelName == "Level3")
                {
                    if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal3"))
                    {
                        PlayerPrefs.SetInt("MoneyTotal3", StatisticsAll.moneyAll);
                    }
                }
                gameover = false;
                // A tie with or beat of the stored best kill score earns a bracket bonus, for
                // example a score of 45 adds 200 since it exceeds 30 but not 50; a score of 10 or
                // less adds nothing.
                if (score >= PlayerPrefs.GetInt("bestscore"))
                {
                    bestScore = score;
                    if (score > 90)
                    {
                        gameScore += 500;
                    }
                    else if (score > 70)
                    {
                        gameScore += 400;
                    }
                    else if (score > 50)
                    {
                        gameScore += 300;
                    }
                    else if (score > 30)
                    {
                        gameScore += 200;
                    }
                    else if (score > 10)
                    {
                        gameScore += 100;
                    }
                    PlayerPrefs.SetInt("bestscore", bestScore);
                    PlayerPrefs.Save();
                }

                // Final score adds 10000 for a cleared level, 100 per kill and 10 per coin, for
                // example a clear with 45 kills, 120 coins and the 200 bonus totals 200 + 10000 +
                // 4500 + 1200 = 15900.
                if (onlyonce)
                {
                    PlayerPrefs.SetInt("RocketAmount", GEnable.Clip);
                    PlayerPrefs.SetInt("HealthPacks", CheckE.healthCounter);

                    if (CheckE.gameEnd) gameScore += 10000;
                    gameScore += score * 100;
                    gameScore += StatisticsAll.moneyAll * 10;
                    onlyonce = false;

                }
                // The overall best score is stored as a float rounded down to a whole number and
                // is replaced on ties as well.
                if (gameScore >= PlayerPrefs.GetFloat("gamebestscore"))
                {
                    gameBestScore = gameScore;
                    gameBestScore = Mathf.FloorToInt(gameBestScore);
                    PlayerPrefs.SetFloat("gamebestscore", gameBestScore);
                    PlayerPrefs.Save();
                }
                // Lifetime kills accumulate across runs by adding this run's score to the stored
                // total.
                killedAll = PlayerPrefs.GetInt("Kills");
                killedAll += score;
                PlayerPrefs.SetInt("Kills", killedAll);
                PlayerPrefs.Save();
                gameScore = Mathf.FloorToInt(gameScore);
                // timeConsumed held the start time from the first GUI pass; this turns it into
                // whole seconds played.
                timeConsumed = Mathf.FloorToInt(Time.time - timeConsumed);
            }

            // Eases buttons in using fixedDeltaTime, which keeps its configured value with time
            // scale at zero, for example -0.5 moves to about -0.435 on one pass with a 0.02 step.
            movePause = Mathf.Lerp(movePause, 0, 6.5f * Time.fixedDeltaTime);
            if (!CheckE.gameEnd)
            {
                GUI.Label(new Rect(SW * 0.3f, SH * 0.01f, SW * 0.1f, SH * 0.1f), "GAME OVER", guiSkin.customStyles[7]);
            }
            else
            {           
                GUI.Label(new Rect(SW * 0.3f, SH * 0.01f, SW * 0.1f, SH * 0.1f), "LEVEL CLEARED", guiSkin.customStyles[7]);
                if (Application.loadedLevelName == "Level1")
                {
                    // Level progress from Level1 is only raised, never lowered; Level2 writes 2
                    // unconditionally on every pass of this screen.
                    if (PlayerPrefs.GetInt("LevelStatus") < 1) PlayerPrefs.SetInt("LevelStatus", 1);
                    PlayerPrefs.Save();
                    // The next-level button sits in the leftmost slot and is offered only after
                    // Level1 and Level2; the other levels show only the retry and menu buttons.
                    if (GUI.Button(new Rect(Screen.width * (movePause), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[10]))
                    {
                        Application.LoadLevel("Level2");
                        Load();
                    }
                }
                else if (Application.loadedLevelName == "Level2")
                {
                    PlayerPrefs.SetInt("LevelStatus", 2);
                    PlayerPrefs.Save();
                    if (GUI.Button(new Rect(Screen.width * (movePause), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[10]))
                    {
                        Application.LoadLevel("Level3");
                        Load();
                    }
                }
            }
            // Retry reloads the current scene by index; time scale is restored first because it
            // carries into the reloaded scene.
            if (GUI.Button(new Rect(Screen.width * (movePause + 0.35f), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[5]))
            {
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
                Load();
                isPause = false;
            }
            if (GUI.Button(new Rect(Screen.width * (movePause + 0.7f), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[6]))
            {
                Time.timeScale = 1;
                // Scene index 0 is loaded as the exit target.
                Application.LoadLevel(0);
                Load();
            }
        }
        // The health bar is drawn on every pass after the first, including over the pause and
        // results screens.
        if (!help)
            DrawHealthBar();
    }

    /// <summary>
    /// Drawn on each GUI pass while paused, so the money record, clip and health-pack values are
    /// written to PlayerPrefs repeatedly for as long as the dialog is open.
    /// </summary>
    void DrawPauseDialog()
    {
        if (Application.loadedLevelName == "Level1")
        {
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal"))
            {
                PlayerPrefs.SetInt("MoneyTotal", StatisticsAll.moneyAll);
            }
        }
        else if (Application.loadedLevelName == "Level2")
        {
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal2"))
            {
                PlayerPrefs.SetInt("MoneyTotal2", StatisticsAll.moneyAll);
            }

        }
        else if (Application.loadedLevelName == "Level3")
        {
            if (StatisticsAll.moneyAll > PlayerPrefs.GetInt("MoneyTotal3"))
            {
                PlayerPrefs.SetInt("MoneyTotal3", StatisticsAll.moneyAll);
            }
        }
        PlayerPrefs.SetInt("RocketAmount", GEnable.Clip);
        PlayerPrefs.SetInt("HealthPacks", CheckE.healthCounter);
        PlayerPrefs.Save();
        // Holding time scale at zero on every pass keeps the game frozen while the dialog is
        // shown.
        Time.timeScale = 0;
        isGamePaused = true;
        isRedarShowing = true;
        isHideCrossOver = false;
        isReadarShow = true;
        // Slider thumb size scales with the screen, for example 33 / 1000 of a 1280-pixel width
        // gives about 42 pixels.
        guiSkin.horizontalSliderThumb.fixedWidth = (SW * 33) / 1000;
        guiSkin.horizontalSliderThumb.fixedHeight = (SH * 50) / 1000;
        movePause = Mathf.Lerp(movePause, 0, 5.5f * Time.fixedDeltaTime);
        GUI.Label(new Rect(SW * 0.3f, SH * 0.01f, SW * 0.1f, SH * 0.1f), "GAME PAUSED", guiSkin.customStyles[7]);
        // Resume restores time, input and flags, and sets movePause back to -0.5 so the buttons
        // slide in again on the next pause.
        if (isPause && GUI.Button(new Rect(Screen.width * (movePause), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[4]))
        {
            isReadarShow = false;
            isGamePaused = false;
            CheckE.enabled = true;
            isPause = false;
            Time.timeScale = 1;
            isRedarShowing = false;
            fpsController.enabled = true;
            fpsInputController.enabled = true;
            gunHandle.enabled = true;
            isHideCrossOver = false;
            movePause = -0.5f;
        }
        // Restart clears the static pause and radar flags before reloading, since static fields
        // keep their values across scene loads.
        if (GUI.Button(new Rect(Screen.width * (movePause + 0.35f), Screen.height * 0.3f, Screen.width * 0.3f, Screen.width * 0.3f), "", guiSkin.customStyles[5]))
        {
            Time.timeScale = 1;
            isGamePaused = false;
            isRedarShowing = false;
            CheckE.enabled = true;
            isReadarShow = false;
            movePause = -0.5f;
            Load();
            isPause = false;
            print("Restart");
            isHideCrossOver = false;
            Application.LoadLevel(Application.loadedLevel);
            Load();
            PlayerPrefs.SetInt("RocketAmount", GEnable.Clip);
            PlayerPrefs.SetInt("HealthPacks", CheckE.healthCounter);
        }
        // Saves clip and health-pack counts before leaving so the next session can read them, then
        // loads scene 0.
        if (GUI.Button(new Rect(SW * (movePause + 0.7f), SH * 0.3f, SW * 0.3f, SW * 0.3f), "", guiSkin.customStyles[6]))
        {
            PlayerPrefs.SetInt("RocketAmount", GEnable.Clip);
            PlayerPrefs.SetInt("HealthPacks", CheckE.healthCounter);
            movePause = -0.5f;
            isPause = false;
            isReadarShow = false;
            Time.timeScale = 1;
            isRedarShowing = false;
            isGamePaused = false;
            Load();
            isHideCrossOver = false;
            Application.LoadLevel(0);
            Load();
        }
        // The best kill score is also refreshed while paused, without the bracket bonus applied on
        // game over.
        if (score >= PlayerPrefs.GetInt("bestscore"))
        {
            bestScore = score;
            PlayerPrefs.SetInt("bestscore", bestScore);
            PlayerPrefs.Save();
        }
    }
    void DrawHealthBar()
    {
        // Drawn as an empty label whose style supplies the bar graphic, so the visible length is
        // newBarWidth.
        GUI.Label(new Rect(btnHealthX, btnHealthY, newBarWidth, btnHealthHeight), "", guiSkin.customStyles[1]);
    }
    void DrawGamePlayGUI()
    {
        // The pause button and the Escape key both pause; the interstitial is shown at most once
        // per level load and only when already loaded.
        if (GUI.Button(new Rect(SW * 0, SH * 0, SW * 0.08f, SH * 0.1f), texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (pauseAd && interstitial.IsLoaded())
            {
                interstitial.Show();
                pauseAd = false;
                GoogleAnalyticsV3.instance.LogScreen("Game Paused");
            }

            pause_Ad = true;

            isPause = true;
            fpsController.enabled = false;
            fpsInputController.enabled = false;
            // Gun handling stays enabled while paused and movement input does not, matching the
            // state set on game over.
            gunHandle.enabled = true;
            isHideCrossOver = true;
        }
    }
    /// <summary>
    /// Invoked from OnGUI when the level is cleared; zeroing health sends the round into the shared
    /// results branch.
    /// </summary>
    void GameEnd()
    {
        playerHealth = 0;
    }

    /// <summary>
    /// Shows the activity indicator while the next level loads.
    /// </summary>
    void Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
    }
}
