/*
 * Runs one round of the slicing game. Awake resets the shared static state. Each frame, Update
 * toggles music, counts the score up after the round, runs the bomb and combo windows, then runs
 * the logic for the mode set in the "GameMode" preference, then the three power-up timers. Other
 * scripts reach it through public static fields: hit handlers raise combo, and Sativa resets
 * sativaTime, which GM's timers then read to switch an effect on for a few seconds. Either mode's
 * end path schedules the end-screen labels with staggered Invoke calls. The last of those sets
 * endingPointsI, which Update counts points up to before it adds the Continue button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GM : MonoBehaviour
{
    public GameObject musicScene;
    public bool isFrost;
    public GameObject EndingStars;
    public static int myWater;
    public static bool isButs;
    public static bool hitinghugebutz;
    public static bool firePSW;
    /// <summary>
    /// Counts seconds up; while it is at or below 1, bombedBomb and firePSW are true. Resetting it
    /// to 0 gives about one second of bomb effect, and 2 keeps the effect off.
    /// </summary>
    public static float afterBomb;
    public static bool bombedBomb;
    /// <summary>
    /// Set to the "lvlP" preference on a mode-1 win, then used as the preference key that stores
    /// the lives left for that level.
    /// </summary>
    public static int lastWonLevel = 0;
    public static bool icePSW;
    public static bool sativaPSW;
    public GameObject SativaPS2;
    public Text GM2TT;
    public static float GM2Timer;
    public static int amountBudsForLevel;
    public GameObject sativaPS;
    public GameObject heart1, heart2, heart3;
    /// <summary>
    /// The three power-up timers count up from an idle value of 8. Setting one to 0 starts its
    /// effect, which lasts while the timer is under 7 (sativa, double) or under 4.5 (freeze).
    /// </summary>
    public static float freezeTime;
    public static float doubleTime;
    public static float sativaTime;
    public TextMeshProUGUI comboAmountTMP;
    public TextMeshProUGUI higestComboTMP;
    public TextMeshProUGUI scoreTMP;
    public TextMeshProUGUI FinalScoreTMP;
    public TextMeshProUGUI myComboo, comboo;
    public TextMeshProUGUI budAmountLeftTMP;
    public Canvas mycanvas;
    public static bool Sativa;
    public static bool DoublePoints;
    public static int combo;
    public static bool startedCombo;
    public static bool eatenGood;
    public bool endGameLabelsApply;
    /// <summary>
    /// Seconds since the current combo started; once it passes 0.4 the combo is closed.
    /// </summary>
    public static float comboTimer;
    public TextMeshProUGUI doubleText;
    public static float points;
    public bool doubleVision;
    public static int life;
    public int mylife;
    /// <summary>
    /// Set true from other scripts, such as HugeWeedScript when it falls below y -10. Each mode's
    /// round end waits for it.
    /// </summary>
    public static bool endgame;
    public GameObject insideCube, outsideCube;
    public static bool resetTheEndScore;
    /// <summary>
    /// Advances only while PS4happend is true and resets after 7 seconds; Sativa reads it to time
    /// its pull toward a point.
    /// </summary>
    public static float PS4TIMER = 0;
    public Button Continue;
    public bool endedAlready = false;
    bool EndingButton;
    public static bool PS4happend;
    public float endTimer;
    /// <summary>
    /// Best combo of the round; comboAmountI counts closed combos of 3 or more. Each is worth 5
    /// points per unit on the end screen.
    /// </summary>
    public int comboBonusI = 0;
    public int comboAmountI;
    public GameObject doublPS1, doublPS2;
    /// <summary>
    /// Final total set by CreateTheEndFinalScore; Update counts points up to it.
    /// </summary>
    public float endingPointsI;
    private void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // Seeding AdTime at 1 means wins raise it to 2, 3, 4, 5, 6, so an ad is tried on the third
        // and sixth win.
        if (!PlayerPrefs.HasKey("AdTime")) { PlayerPrefs.SetInt("AdTime", 1); }
        PS4happend = false;
        PS4TIMER = 0;
        combo = 0;
        comboTimer = 0;
        EndingButton = false;
        resetTheEndScore = false;
        endGameLabelsApply = false;
        isFrost = false;
        comboBonusI = 0;
        comboAmountI = 0;
        endingPointsI = 0;
        endedAlready = false;
        isButs = false;
        endgame = false;
        hitinghugebutz = false;
        GM2Timer = 60f;
        // Only mode 1 uses lives; mode 2 hides the hearts.
        if (PlayerPrefs.GetInt("GameMode") == 1)
            life = 3;

        // An afterBomb of 2 is already past the one-second bomb window, so no bomb effect is
        // active at start.
        firePSW = false; afterBomb = 2f;
        GetComponent<FrostEffect>().enabled = false; icePSW = false;
        sativaPSW = false; points = 0; startedCombo = false;

        // All power-up timers start above their thresholds, so no power-up is active when the
        // scene loads.
        freezeTime = 8;
        sativaTime = 8;
        comboTimer = 3;
        doubleTime = 8;
    }
    void AfterBomb()
    {
        afterBomb += Time.deltaTime;
        if (afterBomb <= 1)
        {
            bombedBomb = true; firePSW = true;
        }
        else
        {
            bombedBomb = false; firePSW = false;
        }
    }
    void Update()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // Music 1 shows the music object and 2 hides it; any other value leaves it as it is.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            musicScene.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Music") == 2)
        {
            musicScene.SetActive(false);
        }
        if (PS4happend)
        {
            PS4TIMER += Time.deltaTime;
        }
        if (PS4TIMER > 7)
        {
            PS4happend = false;
            PS4TIMER = 0;
        }
        if (GM2Timer < 10)
        {
            GM2TT.GetComponent<RectTransform>().sizeDelta = new Vector2(78, 140);
        }
        // Adds 1 point per frame until points reaches endingPointsI. For example, after points is
        // reset to 0 with a total of 140, the count takes 140 frames. The EndingButton latch then
        // spawns the stars (for 2 s) and the Continue button once.
        if (WeightCollider.timeToCountScore > 1)
        {
            if (points < endingPointsI)
            {
                points += 1f;
            }
            else
            {
                if (EndingButton == false)
                {
                    EndingButton = true;
                    GameObject stars = Instantiate(EndingStars);
                    Destroy(stars, 2f);
                    Button bt = Instantiate(Continue);
                    // Passing false keeps the button's own layout values instead of keeping its
                    // world position under the canvas.
                    bt.transform.SetParent(mycanvas.transform, false);
                    bt.onClick.AddListener(ContinuePressed);
                }
            }
        }
        // The bomb and combo windows update before the mode logic reads the state they share.
        AfterBomb();
        Blading();

        if (PlayerPrefs.GetInt("GameMode") == 1)
        {
            GameMode1();
        }
        if (PlayerPrefs.GetInt("GameMode") == 2)
        {
            GameMode2();
        }
        // The three power-up timers run once per frame, after the mode's own update.
        StartSativa();
        StartFreezing();
        DoublePointsTimer();
    }
    /// <summary>
    /// Hides the lives UI and counts GM2Timer down from 60. At zero it clears the power-ups and
    /// restores normal time. Once endgame is set and no "bud"-tagged object remains, the
    /// endedAlready latch schedules the end labels a single time.
    /// </summary>
    void GameMode2()
    {
        budAmountLeftTMP.gameObject.SetActive(false);
        heart1.gameObject.SetActive(false);
        heart2.gameObject.SetActive(false);
        heart3.gameObject.SetActive(false);
        if (GM2Timer > 0)
        {
            GM2Timer -= Time.deltaTime;
        }
        GM2TT.text = "" + GM2Timer;
        // isButs is set while the timer is between 2 and 1.3 seconds.
        if (GM2Timer <= 2 && GM2Timer >= 1.3)
        {
            isButs = true;
        }
        if (GM2Timer <= 0)
        {
            GM2TT.text = "";
            GM2Timer = 0;
            firePSW = false; afterBomb = 2;
            freezeTime = 8; sativaTime = 8; comboTimer = 3; doubleTime = 8;
            icePSW = false; sativaPSW = false;
            startedCombo = false;
            comboTimer = 0;
            // Restoring the default time scale and physics step ends any freeze slow-motion for
            // the finished round.
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            if (endgame)
            {
                if (endedAlready == false)
                {
                    if (GameObject.FindGameObjectWithTag("bud") == null)
                    {
                        endGameLabelsApply = true;
                        endedAlready = true;
                        combo = 0;
                        // The labels appear as score at 0.5 s, amount at 1 s, highest combo at 1.5
                        // s, and final at 2 s. The final one must run last because it zeroes
                        // points after the score label has read them.
                        Invoke("CreateTheEndScore", 0.5f);
                        Invoke("CreateTheEndComboHigh", 1.5f);
                        Invoke("CreateTheEndAmount", 1);
                        Invoke("CreateTheEndFinalScore", 2f);

                    }
                }
            }
        }
    }
    /// <summary>
    /// Updates hearts and the "LEFT:" counter. It handles two outcomes: losing, when lives are
    /// gone, and winning, when the bud count is zero, endgame is set and no bud object remains.
    /// </summary>
    void GameMode1()
    {
        if (amountBudsForLevel <= 0)
            budAmountLeftTMP.GetComponent<Animator>().enabled = true;
        GM2TT.gameObject.SetActive(false);
        // Each heart hides only when life equals its exact value: 2 hides heart1, 1 hides heart2,
        // and 0 hides heart3.
        if (life == 2)
        {
            heart1.gameObject.SetActive(false);
        }
        if (life == 1)
        {
            heart2.gameObject.SetActive(false);
        }
        if (life == 0)
        {
            heart3.gameObject.SetActive(false);
        }

        mylife = life; budAmountLeftTMP.text = "LEFT:" + amountBudsForLevel;
        // On death it loads "farm" and flags FaceScript. The scene change happens at the end of
        // the frame, so the resets below still run.
        if (life <= 0)
        {
            SceneManager.LoadScene("farm");
            FaceScript.faceTime = true;
            FaceScript.died = true;
            firePSW = false; afterBomb = 2;
            icePSW = false; sativaPSW = false;
            points = 0;
            startedCombo = false;
            freezeTime = 8;
            sativaTime = 8;
            comboTimer = 3;
            doubleTime = 8;

        }
        else
        {
            if (amountBudsForLevel <= 0)
            {
                if (endgame)
                {
                    if (endedAlready == false)
                    {
                        if (GameObject.FindGameObjectWithTag("bud") == null)
                        {
                            firePSW = false; afterBomb = 2;
                            icePSW = false;
                            sativaPSW = false; startedCombo = false;
                            freezeTime = 8; sativaTime = 8; comboTimer = 3; doubleTime = 8;
                            comboTimer = 0;
                            Time.timeScale = 1;
                            Time.fixedDeltaTime = 0.02f;

                            if (endgame)
                            {
                                if (endedAlready == false)
                                {
                                    if (GameObject.FindGameObjectWithTag("bud") == null)
                                    {
                                        endGameLabelsApply = true;
                                        endedAlready = true;
                                        combo = 0;
                                        Invoke("CreateTheEndScore", 0.5f);
                                        Invoke("CreateTheEndComboHigh", 1.5f);
                                        Invoke("CreateTheEndAmount", 1);
                                        Invoke("CreateTheEndFinalScore", 2f);
                                        if (PlayerPrefs.GetInt("GameMode") == 1)
                                        {
                                            // The next level unlocks only when the level played
                                            // (lvlP) is the furthest unlocked (lvlO). For example,
                                            // lvlO 4 with lvlP 4 becomes 5; replaying level 2
                                            // changes nothing.
                                            if (PlayerPrefs.GetInt("lvlO") == PlayerPrefs.GetInt("lvlP"))
                                            {
                                                PlayerPrefs.SetInt("lvlO", PlayerPrefs.GetInt("lvlP") + 1);
                                            }
                                            lastWonLevel = PlayerPrefs.GetInt("lvlP");
                                        }
                                        PlayerPrefs.SetInt("AdTime", PlayerPrefs.GetInt("AdTime") + 1);
                                        if (PlayerPrefs.GetInt("AdTime") % 3 == 0)
                                        {
                                            if (Advertisement.IsReady())
                                            {
                                                Advertisement.Show();
                                            }
                                        }
                                        FaceScript.wonLevel = true;
                                        FaceScript.faceTime = true;
                                        // Stores the lives left under a key equal to the level
                                        // number. Winning level 5 with 2 lives writes key "5" = 2.
                                        PlayerPrefs.SetInt("" + lastWonLevel, life);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    void CreateTheEndComboHigh()
    {
        TextMeshProUGUI obj = Instantiate(higestComboTMP, mycanvas.transform);
        // Appends the best combo times 5 to the prefab's text; a best combo of 6 shows 30.
        obj.text = obj.text + comboBonusI * 5;
    }
    void CreateTheEndScore()
    {
        TextMeshProUGUI obj = Instantiate(scoreTMP, mycanvas.transform);
        obj.text = obj.text + (points);
    }
    void CreateTheEndFinalScore()
    {
        TextMeshProUGUI obj = Instantiate(FinalScoreTMP, mycanvas.transform);
        // For example, points 100 with 3 combos and a best combo of 5 give 100 + 15 + 25 = 140. In
        // mode 1 this adds RoundToInt(140)/5 = 28 money, with integer division.
        endingPointsI = points + (comboAmountI * 5) + (comboBonusI * 5);
        if (PlayerPrefs.GetInt("GameMode") == 1)
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Mathf.RoundToInt(endingPointsI) / 5);
        if (endingPointsI > PlayerPrefs.GetFloat("StoryHighScore") && PlayerPrefs.GetInt("GameMode") == 1)
            PlayerPrefs.SetFloat("StoryHighScore", endingPointsI);
        if (endingPointsI > PlayerPrefs.GetFloat("TimedHighScore") && PlayerPrefs.GetInt("GameMode") == 2)
            PlayerPrefs.SetFloat("TimedHighScore", endingPointsI);
        // Zeroing points lets Update count up from 0 to the final total, and then resetTheEndScore
        // is raised.
        points = 0;
        resetTheEndScore = true;
    }
    void CreateTheEndAmount()
    {
        TextMeshProUGUI obj = Instantiate(comboAmountTMP, mycanvas.transform);
        obj.text = obj.text + comboAmountI * 5;
    }
    void ContinuePressed()
    {
        Debug.Log(PlayerPrefs.GetInt("Progress"));
        // From Progress 7 with more than 50 money, it moves to Progress 8 and the Menu scene;
        // otherwise it returns to "farm".
        if (PlayerPrefs.GetInt("Progress") == 7 && PlayerPrefs.GetInt("Money") > 50)
        {
            PlayerPrefs.SetInt("Progress", 8);
            SceneManager.LoadScene("Menu");
        }
        else
        {
            SceneManager.LoadScene("farm");
        }
    }
    /// <summary>
    /// When a combo starts, comboTimer counts from 0 because the idle branch holds it there. After
    /// 0.4 s, a combo of 3 or more updates the HighCombo preference, the round best and the combo
    /// count, and shows a "COMBO +n" popup at the blade for 1 s. Smaller combos are dropped. For
    /// example, four hits within 0.4 s show "COMBO +4".
    /// </summary>
    void Blading()
    {
        if (startedCombo == true)
        {
            comboTimer = comboTimer + Time.deltaTime;
            if (comboTimer > 0.4f)
            {
                if (combo >= 3)
                {
                    if (combo > PlayerPrefs.GetInt("HighCombo"))
                    {
                        PlayerPrefs.SetInt("HighCombo", combo);
                    }
                    if (combo > comboBonusI)
                    {
                        comboBonusI = combo;
                    }
                    comboAmountI++;
                    myComboo.text = "COMBO +" + combo;
                    TextMeshProUGUI obj = Instantiate(myComboo, mycanvas.transform);
                    obj.transform.position = Blade.mouseplace;
                    Destroy(obj.gameObject, 1);
                }

                combo = 0;
                startedCombo = false;
            }
        }
        else
        {
            comboTimer = 0;
        }
    }
    /// <summary>
    /// Double points stay on while doubleTime is under 7. The doubleVision latch allows only one
    /// DoublePointsShown coroutine at a time. Each run shows the text for 1 s or hides it for 0.3
    /// s, so the label blinks.
    /// </summary>
    void DoublePointsTimer()
    {
        doubleTime += Time.deltaTime;
        if (doubleTime < 7)
        {
            if (doubleVision == false)
            {
                StartCoroutine(DoublePointsShown());
                doubleVision = true;
            }

            DoublePoints = true;
            doublPS1.SetActive(true); doublPS2.SetActive(true);
        }
        else
        {
            doublPS1.SetActive(false); doublPS2.SetActive(false);
            DoublePoints = false; doubleText.enabled = false;
        }
    }
    void StartSativa()
    {
        sativaTime += Time.deltaTime;
        if (sativaTime < 7)
        {
            sativaPS.SetActive(true); SativaPS2.SetActive(true); sativaPSW = true; Sativa = true;
        }
        else
        {
            sativaPS.SetActive(false); SativaPS2.SetActive(false); sativaPSW = false; Sativa = false;
        }
    }
    /// <summary>
    /// On the first frame of a freeze it halves timeScale and scales fixedDeltaTime to 0.01 so
    /// physics steps keep pace. Because deltaTime is scaled, the 4.5 timer lasts about 9 real
    /// seconds.
    /// </summary>
    void StartFreezing()
    {
        freezeTime += Time.deltaTime;
        if (freezeTime < 4.5f)
        {
            if (isFrost == false)
            {
                icePSW = true;
                GetComponent<FrostEffect>().enabled = true;
                StartCoroutine(startFrost());
                Time.timeScale = 0.5f;
                Time.fixedDeltaTime = 0.02f * Time.timeScale;
                isFrost = true;
            }
        }
        else
        {
            // Outside a freeze this branch runs every frame, which holds timeScale at 1 and the
            // frost amount at 0.
            icePSW = false;
            isFrost = false;
            GetComponent<FrostEffect>().FrostAmount = 0;
            GetComponent<FrostEffect>().enabled = false; Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
        }
    }
    IEnumerator DoublePointsShown()
    {
        if (doubleText.enabled == true)
        {
            doubleText.enabled = false;
            yield return new WaitForSeconds(0.3F);
            doubleVision = false;
        }
        else
        {
            doubleText.enabled = true;
            yield return new WaitForSeconds(1);
            doubleVision = false;
        }
    }
    void CreateComboText()
    {
        TextMeshProUGUI obj = Instantiate(comboo, mycanvas.transform);
        obj.rectTransform.position = new Vector2(Blade.mouseplace.x, Blade.mouseplace.y);
        Destroy(obj.gameObject, 1);
    }
    /// <summary>
    /// Raises FrostAmount by 0.01 after each short wait until it reaches 0.1, which takes about ten
    /// steps.
    /// </summary>
    IEnumerator startFrost()
    {
        while (GetComponent<FrostEffect>().FrostAmount < 0.1)
        {
            yield return new WaitForSeconds(0.01f);
            GetComponent<FrostEffect>().FrostAmount = GetComponent<FrostEffect>().FrostAmount + 0.01f;
        }
    }
}
