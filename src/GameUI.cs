/*
 * Runs the in-level HUD and level flow through shared GlobalScripts state. Start calls StartLevel,
 * which resets the shared flags, enables the level object for CurrLevelIndex and shows the
 * briefing. Start then restores normal time so Update can count down Logo_time and call GamePlay
 * after about 20 seconds. Each frame Update reads GlobalScripts.Mode and Levelsuccesflag: Mode 2
 * opens the pause panel, Mode 1 the death screens, and the success flag the win panels, each built
 * once through isWinShow. While playing, Update also ticks the level's time limit and sets Mode 1
 * when it runs out; panel buttons either undo the pause or load another scene.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {
    public UILabel ttt;
    public bool val;

    public GameObject radarSystem;
    public UILabel failedText;
    public UILabel levelLabel;
    public UILabel timeUILabel;
    /// <summary>
    /// Level roots indexed by CurrLevelIndex; StartLevel activates only the current one.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Seconds left per level, indexed by CurrLevelIndex; Update subtracts from the entry in place,
    /// so it holds the live countdown.
    /// </summary>
    public float[] timeLimit;
    public TypewriterEffect missionTextScript;

    public GameObject typeListener;
    public GameObject deadCamera;
    public GameObject parkking_down;
    public GameObject parkking_up;
    public GameObject balloon_missileTarget;
    private int loopIndex;
    public UISprite player_healthbar;
    public UISprite enemy_healthbar;
    public GameObject SoundGameOJ;
    public GameObject SoundGameOJ1;
    public bool aoudioflag1 = true;
    public bool timeGuyFlag = true;
    private float Logo_time = 20.0f;
    private bool logo_show_flag = true;
    private bool levelPlus;
    public GameObject uiLabel;
    public int levelAirPlaneCount;
    public GameObject bulletButton, missileButton, bombButton;
    public GameObject playerfly;
    public GameObject missile;
    public GameObject pauseButton;
    public GameObject cMainCamera;
    public GameObject MobileCamera;
    private FlightSystem flsystem;
    private PlayerController play;
    public GUISkin skin;
    public Texture2D Logo;
    public AudioSource timeAudioSource;
    private bool isTimeAudio;
    public AudioClip[] SoundGun;
    public bool aoudioflag2 = false;
    public bool stopsoundflag = false;
    private AudioSource audio1;

    public GameObject Pause_Panel;
    public GameObject Dead_Panel;
    public GameObject Succes_Panel;
    public GameObject Every_Panel;
    public GameObject Speed_Panel;
    public GameObject LastCompleate_Panel;

    public UILabel berifLabel;

    public AudioSource otherAudioSource;
    public AudioClip ringPassedSound;
    public AudioClip typeSound;

    private float fadeTimer = 1;
    private Color timeColor;

    public GameObject next_bttn;
    public UILabel uiLabel_other;
    public GameObject sprite_logo;

    public GameObject jetCamera_Obj;

    /// <summary>
    /// Set when a pause, death or win panel is shown, so Update builds it once rather than every
    /// frame; Resume_Button clears it, and the other panel buttons load a new scene.
    /// </summary>
    private bool isWinShow = false;


    #region Awake and Start
    /// <summary>
    /// Static, so it keeps its value across scene loads; Replay_Button flips it on each call.
    /// </summary>
    private static bool ads = true;

    /// <summary>
    /// Hides any banner and preloads the interstitial that the death, success and replay paths
    /// later show.
    /// </summary>
    void Awake(){
        MoPubAds.hideBanner(); 
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }

    void Start() {
        timeColor = timeUILabel.color;
        StartLevel();
        GlobalScripts.timebombflag = false;
        GlobalScripts.inShowFlag = true;
        timeGuyFlag = true;
        GlobalScripts.weelOpenflag = true;
        levelAirPlaneCount = 0;
        GlobalScripts.changGGFlag = false;
        GlobalScripts.weapOkLocked = false;
        GlobalScripts.focusShowflag = false;
        GlobalScripts.Levelsuccesflag = false;
        GlobalScripts.Levelsuccesflag = false;
        GlobalScripts.LanddingSuccesFlag = false;
        GlobalScripts.landdingfindFlag = false;
        GlobalScripts.Mode = 0;
        // StartLevel leaves timeScale at 0, and Time.deltaTime is zero while paused; restoring 1
        // here lets the Logo_time countdown in Update advance.
        Time.timeScale = 1;
        Pause_Panel.SetActive(false);
    }
    #endregion
    #region GetTimeString
    /// <summary>
    /// Splits whole seconds into minutes and seconds and zero-pads each to two digits, writing the
    /// result to timeUILabel as well as returning it. For 125.7 the cast gives 125, so min is 2 and
    /// second is 5, giving "02:05"; minutes above 99 print with more digits.
    /// </summary>
    string GetTimeString(float sec) {
        int min = (int)sec / 60;
        int second = (int)sec - (min * 60);
        string str1, str2;
        str2 = second.ToString();
        if (second < 10)
            str2 = "0" + second.ToString();
        str1 = min.ToString();
        if (min < 10)
            str1 = "0" + min.ToString();
        string time = str1 + ":" + str2;
        timeUILabel.text = time;
        return time;
    }
    #endregion
    #region Update()
    void Update() {
        if (GlobalScripts.gameState == GlobalScripts.GameState.GameReady) {
            // Logo_time starts at 20, so the briefing stays up for about 20 seconds of game time;
            // GamePlay changes gameState, which stops this block from running again.
            if(Logo_time < 0.0f){
                GamePlay();
            }
            Logo_time -= Time.deltaTime;
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // val only becomes true in GamePlay, so Escape can't pause during the briefing;
            // StopFunc sets Mode 2, which the block below turns into the pause screen.
            if (GlobalScripts.Mode == 0 && val) {
                StopFunc();
            }
        }

        // Eases the bar toward current health over the full pool of 100 per target, so 50 of 100
        // gives 0.5. The step scales with deltaTime, so the bar stops moving while timeScale is 0.
        enemy_healthbar.fillAmount = Mathf.Lerp(enemy_healthbar.fillAmount, (float)GlobalScripts.currEnemyHealth / (GlobalScripts.initEnemyCount*100), Time.deltaTime);

        if (GlobalScripts.Mode == 2) {
            GlobalScripts.focusShowflag = true;
        } else {
            GlobalScripts.focusShowflag = false;
        }
        #region start stop
        // Pause: hides the HUD, shows the briefing and pause panel, mutes audio when sound is on,
        // and freezes time; Resume_Button reverses each step.
        if (GlobalScripts.Mode == 2 && GlobalScripts.Mode != 1) {
            if (!isWinShow) {
                isWinShow = true;

                Every_Panel.SetActive(false);
                radarSystem.SetActive(false);
                
                MoPubAds.showBanner();

                berifLabel.text = GetBerif();
                Pause_Panel.gameObject.SetActive(true);

                GlobalScripts.inShowFlag = false;
                if (GlobalScripts.soundBool) {
                    AudioListener.volume = 0;
                }
                if (play) {
                    play.Active = false;
                }
                Screen.lockCursor = false;
                Time.timeScale = 0;
            }
        }
        else if (GlobalScripts.Mode == 1) {  // this is deadmode
            if (!isWinShow) {
                isWinShow = true;
                radarSystem.SetActive(false);
                deadCamera.gameObject.SetActive(true);


                Pause_Panel.gameObject.SetActive(false);
                Every_Panel.gameObject.SetActive(false);
                Speed_Panel.gameObject.SetActive(false);
                if (GlobalScripts.failedText != string.Empty) {
                    failedText.text = GlobalScripts.failedText;
                }
                if (GlobalScripts.CurrLevelIndex == 0) {
                    GameObject.Find("GameManager").GetComponent<StuntGameManager>().CreatUnrealisticEffect();
                    StartCoroutine(GameOverFinished(2f));
                }
                else {
                    Dead_Panel.gameObject.SetActive(true);
                }
                Succes_Panel.gameObject.SetActive(false);
                GlobalScripts.inShowFlag = false;
                if (cMainCamera.transform != null) {
                    cMainCamera.gameObject.SetActive(false);
                }
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
        }
        #endregion
        // Win: freezes time and shows the final panel after the fifth level (index 4), or the
        // normal success panel otherwise.
        if (GlobalScripts.Levelsuccesflag) {
            if (!isWinShow) {
                Debug.Log("Success");
                isWinShow = true;
                if (play) {
                    play.Active = false;
                }
                Screen.lockCursor = false;
                Time.timeScale = 0;
                Every_Panel.gameObject.SetActive(false);
                Speed_Panel.gameObject.SetActive(false);
                GlobalScripts.inShowFlag = false;
                if (GlobalScripts.CurrLevelIndex == 4) {
                    LastCompleate_Panel.gameObject.SetActive(true);
                }
                else {
                    Succes_Panel.gameObject.SetActive(true);
                }
                if (GlobalScripts.soundBool) {
                    AudioListener.volume = 0;
                }
                GlobalScripts.focusShowflag = true;
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
        }
        #region timeLimit
        // Countdown for the current level. At zero or below it sets Mode 1 every frame while
        // gameState stays GamePlaying; isWinShow keeps the death screen from being rebuilt.
        if (GlobalScripts.gameState == GlobalScripts.GameState.GamePlaying) {
            if (timeLimit[GlobalScripts.CurrLevelIndex] <= 0) {
                print("gggg  " + isWinShow);
                if (GlobalScripts.CurrLevelIndex == 2) {
                    GlobalScripts.failedText = "Time Over!";
                }
                else {
                    GlobalScripts.failedText = "Time Over!";
                }
                GlobalScripts.Mode = 1;
                timeAudioSource.Stop();
                isTimeAudio = false;
                
            }
            else {
                // In the last 10 seconds the label's alpha drops by 2 per second from 1 to 0 and
                // jumps back to 1, so it blinks twice a second; the warning sound starts once.
                if (timeLimit[GlobalScripts.CurrLevelIndex] <= 10f) {
                    fadeTimer -= Time.deltaTime * 2;
                    fadeTimer = Mathf.Max(fadeTimer, 0.0f);
                    if (fadeTimer == 0)
                        fadeTimer = 1;
                    timeColor.a = fadeTimer;
                    timeUILabel.color = timeColor;
                    if (!isTimeAudio) {
                        StartCoroutine(TimeLimitSound());
                        isTimeAudio = true;
                    }
                }
                // A slightly negative result casts to 0, so the label shows "00:00" before the
                // next frame ends the level.
                timeLimit[GlobalScripts.CurrLevelIndex] -= Time.deltaTime;
                GetTimeString(timeLimit[GlobalScripts.CurrLevelIndex]);
            }
        }
        #endregion
    }
    #endregion
    /// <summary>
    /// Waits the given seconds of scaled time before showing the dead panel; the level-0 death path
    /// starts it after its effect.
    /// </summary>
    IEnumerator GameOverFinished(float time) {
        yield return new WaitForSeconds(time);
        Dead_Panel.SetActive(true);
    }
    /// <summary>
    /// Plays the timer clip three times, one second apart in scaled time.
    /// </summary>
    IEnumerator TimeLimitSound() {
        for (int i = 0; i < 3; i++) {
            timeAudioSource.Play();
            yield return new WaitForSeconds(1);
        }
    }
    #region Panels Function
    /// <summary>
    /// Undoes the pause branch: clears isWinShow and sets Mode 0 so Update stops re-entering it,
    /// unmutes and unpauses audio when sound is on, restarts time and restores the HUD.
    /// </summary>
    public void Resume_Button() {
        isWinShow = false;
        if (GlobalScripts.soundBool) {
            AudioListener.volume = 1;
            AudioListener.pause = false;
        }
        MoPubAds.hideBanner();
        GlobalScripts.inShowFlag = true;
        GlobalScripts.Mode = 0;
        Time.timeScale = 1;
        radarSystem.SetActive(true);
        Pause_Panel.SetActive(false);
        Every_Panel.gameObject.SetActive(true);
        Speed_Panel.gameObject.SetActive(true);
    }
    /// <summary>
    /// Restores volume and time before leaving, since timeScale and AudioListener settings are
    /// global and carry into the LevelSelect scene.
    /// </summary>
    public void Main_Button() {
        if (GlobalScripts.soundBool) {
            AudioListener.volume = 1;
        }
        Time.timeScale = 1;
        GlobalScripts.Mode = 0;
        Application.LoadLevel("LevelSelect");
    }
    /// <summary>
    /// Advances CurrLevelIndex, loads AllLevels, and records the highest index reached in
    /// PlayerPrefs "level_num"; the method keeps running after LoadLevel, so the save happens in
    /// the same call.
    /// </summary>
    public void Next_Level() {
        if (GlobalScripts.soundBool) {
            AudioListener.volume = 1;
        }
        Time.timeScale = 1;
        GlobalScripts.Mode = 0;
        Succes_Panel.SetActive(false);
        GlobalScripts.CurrLevelIndex++;
        Application.LoadLevel("AllLevels");

        if (GlobalScripts.CurrLevelIndex > PlayerPrefs.GetInt("level_num")) {
            PlayerPrefs.SetInt("level_num", GlobalScripts.CurrLevelIndex);
        }
    }
    /// <summary>
    /// Shows the interstitial and clears the success and landing flags before reloading through the
    /// Loading scene, so the next Start begins from a fresh state.
    /// </summary>
    public void Replay_Button() {
        if(ads){          
            ads = false;
        }else{
            ads = true;
        }
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        GlobalScripts.Levelsuccesflag = false;
        GlobalScripts.LanddingSuccesFlag = false;
        GlobalScripts.landdingfindFlag = false;
        if (GlobalScripts.soundBool) {
            AudioListener.volume = 1;
        }
        Time.timeScale = 1;
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Loads the scene at build index 0 after restoring volume and time.
    /// </summary>
    public void Menu_Button() {
        if (GlobalScripts.soundBool) {
            AudioListener.volume = 1;
        }
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    public void Showdead() {
    }
    #endregion

    #region Pause Active Function
    /// <summary>
    /// Only requests the pause by hiding the speed panel and setting Mode 2; Update builds the rest
    /// of the pause screen on its next run.
    /// </summary>
    public void StopFunc() {
        Speed_Panel.gameObject.SetActive(false);
        GlobalScripts.Mode = 2;
    }
    #endregion
    #region SoundFunction
    /// <summary>
    /// Plays the SoundGun clip at Index through this object's AudioSource; an Index outside the
    /// array throws.
    /// </summary>
    public void SoundFunc(int Index) {
        audio.clip = SoundGun[Index];
        audio.Play();
    }
    /// <summary>
    /// Selects the clip at Index, then stops the AudioSource whatever it was playing.
    /// </summary>
    public void StopSoundFunc(int Index) {
        audio.clip = SoundGun[Index];
        audio.Stop();
    }
    #endregion
    public bool showRingDirection = false;
    public Transform aktRingPos;
    /// <summary>
    /// Acts only when show differs from the current state. pos is stored only when turning on, so
    /// aktRingPos keeps the last ring after hiding.
    /// </summary>
    public void ShowRingDir(Transform pos, bool show) {
        if (showRingDirection != show) {
            if (show) {
                aktRingPos = pos;
            }
            showRingDirection = show;

        }
    }
    public int ringsRemaining;
    /// <summary>
    /// Decrements the counter with no lower bound and plays the ring sound over any current clip.
    /// </summary>
    public void RingPassed() {
        ringsRemaining--;
        otherAudioSource.PlayOneShot(ringPassedSound);
    }
    #region StartLevel Function Setted Panel
    /// <summary>
    /// Resets the shared per-level flags, freezes time and hides the play HUD and main camera. It
    /// also starts the typing sound, activates the current level object and fills the briefing;
    /// Start sets timeScale back to 1 right after this call.
    /// </summary>
    public void StartLevel() {
        cMainCamera.SetActive(false);
        Time.timeScale = 0;
        GlobalScripts.playerOnTriggerGround = false;
        GlobalScripts.damage_player = 100;
        GlobalScripts.landingBoxFlag = true;
        GlobalScripts.island_flag = false;
        GlobalScripts.Mode = 0;
        GlobalScripts.LevelTargetCount = 1;
        GlobalScripts.gameState = GlobalScripts.GameState.GameReady;
        GlobalScripts.failedText = string.Empty;
        GlobalScripts.playerFind = true;
        GlobalScripts.playerOnLand = false;
        GlobalScripts.hitCount = 0;
        otherAudioSource.clip = typeSound;
        otherAudioSource.Play();
        Every_Panel.gameObject.SetActive(false);
        pauseButton.SetActive(false);
        radarSystem.SetActive(false);
        // Shown one-based, so index 0 reads "Level1".
        levelLabel.text = "Level" + (GlobalScripts.CurrLevelIndex + 1).ToString();
        levels[GlobalScripts.CurrLevelIndex].SetActive(true);
        Speed_Panel.SetActive(false);
        GlobalScripts.useMissile = true;
        uiLabel_other.text = GetBerif();
        if (GlobalScripts.LevelTargetCount == 0) {
            GlobalScripts.LevelTargetCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
        }
        // Enemy health is pooled at 100 per target. With the single target set above, the pool is
        // 100, and Update reads it for the enemy bar.
        GlobalScripts.initEnemyCount = GlobalScripts.LevelTargetCount;
        GlobalScripts.currEnemyHealth = GlobalScripts.initEnemyCount * 100;
    }
    #endregion

    #region GetStartBerif
    /// <summary>
    /// Returns the briefing text for CurrLevelIndex, and every index from 4 up gets the last text;
    /// the start screen and the pause panel both use it.
    /// </summary>
    private string GetBerif() {
        if (GlobalScripts.CurrLevelIndex == 0) {
            return "Our mission in this level as a paraglide is to reach at the destination carefully!";
        }
        else if (GlobalScripts.CurrLevelIndex == 1) {
            return "Our mission in this level is to fly a jet and drop a paraglide near the destination!";
        }
        else if (GlobalScripts.CurrLevelIndex == 2) {
            return "Our mission in this level as a paraglide is to reach at the destination" +
				   " carefully by going through 4 ring loops in the air";
        }
        else if (GlobalScripts.CurrLevelIndex == 3) {
            return "Our mission in this level as a paraglide is to reach towards the jet carefully" +
				   " by going through 2 ring loops in the air!";
        }
        else {
            return "Our mission in this level as a paraglide is to reach at the destination carefully" +
				   " by going through 6 ring loops in the air";
        }
    }
    #endregion
    /// <summary>
    /// Keys 1 to 5 pick level index 0 to 4 and reload through the Loading scene; GetKey is true on
    /// every frame the key is held.
    /// </summary>
    private void KeyboardInput() {
        if (Input.GetKey(KeyCode.Alpha1)) {
            GlobalScripts.CurrLevelIndex = 0;
            Application.LoadLevel("Loading");
        }
        if (Input.GetKey(KeyCode.Alpha2)) {
            GlobalScripts.CurrLevelIndex = 1;
            Application.LoadLevel("Loading");
        }
        if (Input.GetKey(KeyCode.Alpha3)) {
            GlobalScripts.CurrLevelIndex = 2;
            Application.LoadLevel("Loading");
        }
        if (Input.GetKey(KeyCode.Alpha4)) {
            GlobalScripts.CurrLevelIndex = 3;
            Application.LoadLevel("Loading");
        }
        if (Input.GetKey(KeyCode.Alpha5)) {
            GlobalScripts.CurrLevelIndex = 4;
            Application.LoadLevel("Loading");
        }
    }
    /// <summary>
    /// Sets Mode 1; Update shows the death screens on its next run.
    /// </summary>
    public void GameOver() {
        GlobalScripts.Mode = 1;
    }
    /// <summary>
    /// Ends the briefing: stops the typing sound and switches gameState to GamePlaying, which
    /// starts the countdown and stops Update from calling this again. It also sets val so Escape
    /// can pause, and shows the HUD and main camera.
    /// </summary>
    public void GamePlay() {
        TypeSoundStop();
        GlobalScripts.gameState = GlobalScripts.GameState.GamePlaying;
        sprite_logo.gameObject.SetActive(false);
        Speed_Panel.SetActive(true);
        val = true;
        pauseButton.SetActive(true);
        if (radarSystem) {
            radarSystem.SetActive(true);
        }
        Every_Panel.gameObject.SetActive(true);
        cMainCamera.SetActive(true);
    }
    /// <summary>
    /// Stops the briefing sound and hides typeListener when it is assigned.
    /// </summary>
    public void TypeSoundStop() {
        otherAudioSource.Stop();
        if (typeListener) {
            typeListener.SetActive(false);
        }
    }
}
