/*
 * Runs the talking face: a one-time tutorial dialogue, plus reactions after a level is won or
 * lost. Tutorial position is saved in PlayerPrefs as Progress; Start sets it to 1 on a first run,
 * and each step in Update advances it, up to 7. Static flags let other code drive it: canContinue
 * (set by CanContinuMethod after a delay, or by BudLearning when a BUD1-tagged collider is
 * touched), wonLevel, died and lostTheLevel. The TypeText coroutine types sentences letter by
 * letter, and a mouse click dismisses each dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class FaceScript : MonoBehaviour

{
    public Button talkingBut;
    public GameObject starsAfterLvl;
    public GameObject backBut;
    public TextMeshProUGUI faceText;
    public Animation progressAnimation;
    public GameObject lvlButs;
    public GameObject stageText;
    public static bool canContinue;
    public GameObject cutBud;
    public GameObject BudParts;
    public GameObject simulation;
    public GameObject bomb;
    bool keepCalling;
    public GameObject rightButton2;
    public GameObject leftButton2;
    public static bool faceTime;
    string mySentance;
    float a;
    /// <summary>
    /// Holds an index from 0 to 4, chosen once in Start. The win and loss lines share it, so a
    /// scene keeps the same wording choice.
    /// </summary>
    public int whatSentanceLost;
    public GameObject[] pots = new GameObject[2];
    public static bool lostTheLevel;
   public static bool died;
    public static bool wonLevel;
    /// <summary>
    /// Keeps the win dialogue open until the next click, because wonLevel is cleared as soon as it
    /// is handled.
    /// </summary>
    bool wonTheLevel = false;
    public GameObject trainingBut;
    int randomWinAnimatin;
    int randomLostAnimation;
    public GameObject handTouchGround;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int arguments excludes the maximum, so these values are 0 or 1, and
        // whatSentanceLost is 0 to 4.
        randomWinAnimatin = Random.Range(0, 2);
        randomLostAnimation = Random.Range(0, 2);
        wonTheLevel = false;
        lostTheLevel = false;
        whatSentanceLost = Random.Range(0, 5);
        progressAnimation = gameObject.GetComponent<Animation>();
        // Only a first run, with no Progress key yet, starts the tutorial. It hides the menu
        // controls, plays Face and stores Progress 1, so later loads skip this block.
        if (!PlayerPrefs.HasKey("Progress"))
        {
            backBut.SetActive(false);
            rightButton2.SetActive(false);
            leftButton2.SetActive(false);
            faceTime = true;
            pots[1].SetActive(false);
            pots[0].SetActive(false);
            stageText.SetActive(false);
            mySentance = "Hey Young PotHead";
            canContinue = false;
            lvlButs.SetActive(false);
            progressAnimation.Play("Face");
            PlayerPrefs.SetInt("Progress", 1);
            trainingBut.SetActive(false);

        }
    }
    /// <summary>
    /// Appends rather than replaces, so callers must clear faceText.text first. At 0.05 seconds per
    /// letter, a 20-letter sentence takes about one second.
    /// </summary>
    IEnumerator TypeText()
    {
        foreach (char letter in mySentance.ToCharArray())
        {
            faceText.text += letter;
            yield return new WaitForSeconds(0.05f);
        }
    }
    void Happend()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // wonLevel is cleared here so the reaction runs once. The sentence and star animation
        // depend on GM.life; a life value other than 1, 2 or 3 keeps the previous sentence.
        if (wonLevel)
        {
            lvlButs.SetActive(false);
            wonLevel = false;
            starsAfterLvl.SetActive(true);
            if (randomWinAnimatin == 0)
            {
                progressAnimation.Play("WonTheLevel");
            }
            if (randomWinAnimatin == 1)
            {
                progressAnimation.Play("LostTheLevel3");
            }
            talkingBut.gameObject.SetActive(true);
            faceText.gameObject.SetActive(true);
            if (GM.life == 3)
            {
                // Each life branch maps all five index values onto three lines. For example, with
                // 3 lives, index 3 gives the second line.
                if (whatSentanceLost == 0)
                {
                    mySentance = "WOWWW you're Amazing!";
                }
                if (whatSentanceLost == 1 || whatSentanceLost == 3)
                {
                    mySentance = "Never seen anything Like that!";
                }
                if (whatSentanceLost == 2 || whatSentanceLost == 4)
                {
                    mySentance = "You are Special!";
                }
                starsAfterLvl.GetComponent<Animation>().Play("StarAnimation");
            }
            if (GM.life == 2)
            {
                if (whatSentanceLost == 0)
                {
                    mySentance = "Very good!";
                }
                if (whatSentanceLost == 1 || whatSentanceLost == 4)
                {
                    mySentance = "Only one lost, thats nice!";
                }
                if (whatSentanceLost == 2 || whatSentanceLost == 3)
                {
                    mySentance = "I knew I should have hired you!";
                }
                starsAfterLvl.GetComponent<Animation>().Play("StarAnimation2");
            }
            if (GM.life == 1)
            {
                if (whatSentanceLost == 0)
                {
                    mySentance = "Becarefull man you almost lost!";
                }
                if (whatSentanceLost == 1 || whatSentanceLost == 4)
                {
                    mySentance = "That was close";
                }
                if (whatSentanceLost == 2 || whatSentanceLost == 3)
                {
                    mySentance = "Luck or High?";
                }
                starsAfterLvl.GetComponent<Animation>().Play("StarAnimation3");
            }
            StartCoroutine(TypeText());
            wonTheLevel = true;
        }
        if (Input.GetMouseButtonDown(0) && wonTheLevel)
        {
            wonTheLevel = false;
            faceText.text = string.Empty;
            starsAfterLvl.SetActive(false);
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            faceTime = false;
            lvlButs.SetActive(true);

        }
        // Only the animation and the level buttons are handled here. The loss dialogue and its
        // dismissal go through LostLevel and lostTheLevel.
        if (died)
        {
            if(randomLostAnimation == 0)
            {
                progressAnimation.Play("LostTheLevel");
            }
            if (randomLostAnimation == 1)
            {
                progressAnimation.Play("LostTheLevel2");
            }
           
            died = false;
            lvlButs.SetActive(false);
        }
        // Each step clears canContinue before the next block reads the Progress value just
        // written. This way one click advances exactly one step, not several in the same frame.
        if (Input.GetMouseButtonDown(0) && canContinue && PlayerPrefs.GetInt("Progress") == 1)
        {
            
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            handTouchGround.SetActive(false);
           
            faceText.text = string.Empty;
            // SecondText runs after one second and schedules CanContinuMethod, which sets
            // canContinue again.
            Invoke("SecondText", 1f);
            canContinue = false;
            PlayerPrefs.SetInt("Progress", 2);
           

        }
        if (Input.GetMouseButtonDown(0) && canContinue && PlayerPrefs.GetInt("Progress") == 2)
        {
           
            handTouchGround.SetActive(false);
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            faceText.text = string.Empty;
            progressAnimation.Play("Face3");
            PlayerPrefs.SetInt("Progress", 3);
            canContinue = false;
        }
        if (Input.GetMouseButtonDown(0) && canContinue && PlayerPrefs.GetInt("Progress") == 3)
        {
            
            handTouchGround.SetActive(false);
            canContinue = false;
            faceText.text = string.Empty;
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            simulation.gameObject.SetActive(true);
            cutBud.gameObject.SetActive(true);
            PlayerPrefs.SetInt("Progress", 4);
        }
        // This step needs no click: it fires as soon as canContinue is set, for example by
        // BudLearning. It then destroys the practice bud and removes the pieces after five
        // seconds.
        if (canContinue && PlayerPrefs.GetInt("Progress") == 4)
        {
            
            handTouchGround.SetActive(false);
            faceText.text = string.Empty;
            canContinue = false;
            simulation.SetActive(false);
            Destroy(cutBud);
            BudParts.SetActive(true);
            Destroy(BudParts, 5);
            progressAnimation.Play("Face4");
            PlayerPrefs.SetInt("Progress", 5);
        }
        if (Input.GetMouseButtonDown(0) && canContinue && PlayerPrefs.GetInt("Progress") == 5)
        {
            
            handTouchGround.SetActive(false);
            faceText.text = string.Empty;
            PlayerPrefs.SetInt("Progress", 6);
            canContinue = false;
            progressAnimation.Play("Face5");
        }
        // Brings back every control hidden in Start, sets Stage to 1, raises
        // Farmmanager.changeButs and stores Progress 7. No block handles 7, so the tutorial ends
        // here.
        if (Input.GetMouseButtonDown(0) && canContinue && PlayerPrefs.GetInt("Progress") == 6)
        {
            
            handTouchGround.SetActive(false);
            faceText.text = string.Empty;
            bomb.SetActive(false);
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            lvlButs.SetActive(true);
            pots[1].SetActive(true);
            pots[0].SetActive(true);
            stageText.SetActive(true);
            PlayerPrefs.SetInt("Stage", 1);
            Farmmanager.changeButs = true;
            faceTime = false;
            rightButton2.SetActive(true);
            leftButton2.SetActive(true);
            backBut.SetActive(true);
            trainingBut.SetActive(true);
            PlayerPrefs.SetInt("Progress", 7);

        }
        if (Input.GetMouseButtonDown(0) && lostTheLevel)
        {
            lostTheLevel = false;
            faceText.text = string.Empty;
            talkingBut.gameObject.SetActive(false);
            faceText.gameObject.SetActive(false);
            faceTime = false;
            lvlButs.SetActive(true);
        }
    }
    /// <summary>
    /// Picks a loss line by whatSentanceLost and sets lostTheLevel, so the next click in Update
    /// hides it and shows the level buttons.
    /// </summary>
    public void LostLevel()
    {
        talkingBut.gameObject.SetActive(true);
        faceText.gameObject.SetActive(true);
        if (whatSentanceLost == 0)
        {
            mySentance = "you dont deserve to cut OUR BUDS!";
        }
        if (whatSentanceLost == 1)
        {
            mySentance = "HOW HIGH ARE YOU?come on!";
        }
        if (whatSentanceLost == 2)
        {
            mySentance = "You can do better then that!";
        }
        if (whatSentanceLost == 3)
        {
            mySentance = "FKEJQEJRRKQE ur ruining everything!";
        }
        if (whatSentanceLost == 4)
        {
            mySentance = "ur Wasting the WEEEED";
        }
       
        StartCoroutine(TypeText());
        lostTheLevel = true;
        }
    public void Part5()
    {

        bomb.SetActive(true);
        mySentance = "Be carefull not to cut the flowerpot Seeds, They are BOMBISH!";
        StartCoroutine(TypeText());
        // After the delay, CanContinuMethod sets canContinue and shows the hand hint, giving the
        // typing time to run.
        Invoke("CanContinuMethod", 5);
    }
    public void Part4()
    {
        talkingBut.gameObject.SetActive(true);
        faceText.gameObject.SetActive(true);
        mySentance = "Very nice, you might just be the chosen one!";
        StartCoroutine(TypeText());
        Invoke("CanContinuMethod", 4);
    }
    public void ThirdPart()
    {
        talkingBut.gameObject.SetActive(true);
        faceText.gameObject.SetActive(true);
        mySentance = "Show me ur skills! Cut The Bud!";
        StartCoroutine(TypeText());
        Invoke("CanContinuMethod", 2);

    }
    void SecondText()
    {
        progressAnimation.Play("Face2");
        // The run of spaces is typed too, so it adds to the typing time before the 6.5-second
        // call.
        mySentance = "I heard you're Looking for a fun job,                       you came to the right place!!!";
        StartCoroutine(TypeText());
        talkingBut.gameObject.SetActive(true);
        faceText.gameObject.SetActive(true);
        Invoke("CanContinuMethod", 6.5f);
    }
    void CanContinuMethod()
    {
        canContinue = true;
        handTouchGround.SetActive(true);

    }
    /// <summary>
    /// Relies on mySentance already being set, as Start does on a first run.
    /// </summary>
    public void FirstText()
    {
        StartCoroutine(TypeText());
        Invoke("CanContinuMethod", 1.8f);
        talkingBut.gameObject.SetActive(true);
        faceText.gameObject.SetActive(true);
    }
}
