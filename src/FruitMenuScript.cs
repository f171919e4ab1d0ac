/*
 * Runs the main menu and the powers shop. Music on/off is stored in PlayerPrefs "Music" (1 on, 2
 * off) and applied on every physics step. The Power buttons pick a powerNum, move the selector and
 * show the buy button unless owned. BuyPowerForever then charges "Money" and writes the ownership
 * key. OpenDoor and CloseDoor flip moveDoor, which FixedUpdate uses to slide the door. Their
 * animations are played forward or in reverse. Other buttons are made unclickable by clearing
 * their Image raycastTarget while a panel is open. At "Progress" 8 a short tutorial leads the
 * player into the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class FruitMenuScript : MonoBehaviour
{

    /// <summary>
    /// Static, so other scripts can see whether the skills panel is open.
    /// </summary>
    public static bool isOpen;


    public GameObject weedInfo;
    public GameObject smokeySmoke;

    public Button goToWork;

    public Button Upgrade;



    public Button TestUrSkillsBut;
    public GameObject Door;

    public Button TestUrSkillsUI;

    public GameObject upgradesTMPBACK;

    /// <summary>
    /// Six shop items; OpenDoor and WeedFalse toggle indices 0 to 5.
    /// </summary>
    public GameObject[] fruitSlicedPrefab = new GameObject[6];

    public GameObject weedBuyBut;

    public Animation myUpgrade;

    public bool moveDoor;

    public TextMeshProUGUI powerInfo;
    public GameObject powerSelected;
    public TextMeshProUGUI myMoney;
    public GameObject buypowerBut;

    /// <summary>
    /// Selected shop entry, 1 to 6. Entry n is owned when PlayerPrefs has key "Power" n-1; entry 1
    /// has no key and is free.
    /// </summary>
    int powerNum;

    public static bool timeToBuyFirstWepon;
    public GameObject timeToBuyFirstItem;

    public GameObject FaceHelp;
    public GameObject Music;
    public GameObject musicBut;
    

    /// <summary>
    /// Seven effects toggled with the shop, indices 0 to 6.
    /// </summary>
    public GameObject[] particleSystems = new GameObject[7];
    public TextMeshProUGUI MusiconOff;
    bool clicked;

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
        if (!PlayerPrefs.HasKey("Music"))
        {
            // Music defaults to on the first time the menu runs.
            PlayerPrefs.SetInt("Music", 1);
        }
        timeToBuyFirstWepon = true;
        isOpen = false;
        moveDoor = false;
        myUpgrade= gameObject.GetComponent<Animation>();




    }

    /// <summary>
    /// The free entry, so no buy button is shown. OpenDoor calls this to reset the selection.
    /// </summary>
    public void Power1()
    {
        buypowerBut.SetActive(false);
        powerNum = 1;
        powerSelected.transform.position = new Vector3(-3.69f, 6.86f, 4.79f);
        powerInfo.text = "The Great Power Of Nothing";
        weedBuyBut.SetActive(true);


    }
    public void Power2()
    {
        powerNum = 2;
        // Ownership is tested with HasKey only, so any stored value counts as owned.
        if (!PlayerPrefs.HasKey("Power1"))
        {
            buypowerBut.SetActive(true);
            powerSelected.transform.position = new Vector3(-2.59f, 6.86f, 4.79f);
            powerInfo.text = "Create a Gravity zone which all the weed is attracted to \nCost:50$";
            weedBuyBut.SetActive(true);
        }
        else
        {
            powerSelected.transform.position = new Vector3(-2.59f, 6.86f, 4.79f);
            powerInfo.text = "Create a Gravity zone which all the weed is attracted to";
            buypowerBut.SetActive(false);
           
        }
    }
    public void Power3()
    {
        powerNum = 3;
        if (!PlayerPrefs.HasKey("Power2"))
        {
            buypowerBut.SetActive(true);

            powerSelected.transform.position = new Vector3(-1.25f, 6.86f, 4.79f);
            powerInfo.text = "Gives the weed another bounce \nCost:300$";
            weedBuyBut.SetActive(true);
        }
        else
        {
            powerSelected.transform.position = new Vector3(-1.25f, 6.86f, 4.79f);
            powerInfo.text = "Gives the weed another bounce";
            buypowerBut.SetActive(false);

            
            
        }


    }
    public void Power4()
    {
        powerNum = 4;
        if (!PlayerPrefs.HasKey("Power3"))
        {
            buypowerBut.SetActive(true);
            powerSelected.transform.position = new Vector3(0.15f, 6.86f, 4.79f);

            powerInfo.text = "Gives the weed the power to fly \nCost:600$";
            weedBuyBut.SetActive(true);
        }
        else
        {
            powerSelected.transform.position = new Vector3(0.15f, 6.86f, 4.79f);

            powerInfo.text = "Gives the weed the power to fly";
            buypowerBut.SetActive(false);
        }



    }
    /// <summary>
    /// The ifs are independent, but powerNum holds one value, so at most one purchase runs. Money
    /// must exceed the price: with 50 and price 50, 50-50=0 is refused, while 51 buys and leaves 1.
    /// The value written is 2.
    /// </summary>
    public void BuyPowerForever()
    {
        if (powerNum == 6)
        {
            if (PlayerPrefs.GetInt("Money") - 1500 > 0)
            {
                buypowerBut.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 1500);
                PlayerPrefs.SetInt("Power5", 2);
            }

        }


        if (powerNum == 5)
        {
            if (PlayerPrefs.GetInt("Money") - 1000 > 0)
            {
                buypowerBut.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 1000);
                PlayerPrefs.SetInt("Power4", 2);
            }

        }
        if (powerNum == 4)
        {
            if (PlayerPrefs.GetInt("Money") - 600 > 0)
            {
                buypowerBut.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 600);
                PlayerPrefs.SetInt("Power3", 2);
            }

        }
        if (powerNum == 3)
        {
            if (PlayerPrefs.GetInt("Money") - 300 > 0)
            {
                buypowerBut.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 300);
                PlayerPrefs.SetInt("Power2", 2);
            }

        }
        if (powerNum == 2)
        {
            if (PlayerPrefs.GetInt("Money") - 50 > 0)
            {
                buypowerBut.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 50);
                PlayerPrefs.SetInt("Power1", 2);
            }

        }

    }
    public void Power5()
    {
        powerNum = 5;
        if (!PlayerPrefs.HasKey("Power4"))
        {
            buypowerBut.SetActive(true);
            powerSelected.transform.position = new Vector3(1.51f, 6.86f, 4.79f);
            powerInfo.text = "Makes the weed cut the buds next to him \nCost:1000$";
            weedBuyBut.SetActive(true);
        }
        else
        {
            powerSelected.transform.position = new Vector3(1.51f, 6.86f, 4.79f);

            powerInfo.text = "Makes the weed cut the buds next to him";
            buypowerBut.SetActive(false);
        }
    }

    public void Power6()
    {
        powerNum = 6;
        if (!PlayerPrefs.HasKey("Power5"))
        {
            buypowerBut.SetActive(true);
            powerSelected.transform.position = new Vector3(2.7f, 6.86f, 4.79f);

            powerInfo.text = "U became a Master, giving u mind control powers to cut the weed \nCost:1500$";
            weedBuyBut.SetActive(true);
        }
        else
        {
            buypowerBut.SetActive(false);
            powerSelected.transform.position = new Vector3(2.7f, 6.86f, 4.79f);

            powerInfo.text = "U became a Master, giving u mind control powers to cut the weed";
        }
    }

    public void WeedBuyBuyBack()
    {
        weedBuyBut.SetActive(false);
    }
    
    /// <summary>
    /// Any value other than 1 becomes 1, so a bad stored value turns music on.
    /// </summary>
    public void OnOff()
    {
        if(PlayerPrefs.GetInt("Music") == 1)
        {
            Debug.Log("pressed");
            PlayerPrefs.SetInt("Music", 2);//off
        }
        else
        {
            Debug.Log("pressed");
            PlayerPrefs.SetInt("Music", 1);//on
        }
    }

    void TimeToBuyFirstItem()
    {
         FaceHelp.GetComponent<Animation>().Play("BuyFirstItem");
       // The prompt appears three seconds after the help animation starts, through Invoke by
       // method name.
       Invoke("HowToBuy",3);
    }
    void HowToBuy()
    {
        timeToBuyFirstItem.SetActive(true);
    }
    /// <summary>
    /// A click is read once per frame and kept for the next physics step, since a frame can run
    /// none.
    /// </summary>
    void Update()
    {
        clicked |= Input.GetMouseButtonDown(0);
    }
    void FixedUpdate()
    {
        // Values other than 1 or 2 leave the music object and label as they are.
        if(PlayerPrefs.GetInt("Music") == 1)
        {
            Music.SetActive(true);
            MusiconOff.text = "Music:On";
        }
        if (PlayerPrefs.GetInt("Music") == 2)
        {
            Music.SetActive(false);
            MusiconOff.text = "Music:Off";
        }




        // The tutorial click only acts once the delayed prompt is visible. It then opens the shop
        // on the first paid entry and hides the help.
        if (clicked && PlayerPrefs.GetInt("Progress") == 9)
        {
            if (timeToBuyFirstItem.activeInHierarchy)
            {
                OpenDoor();
                Power2();
                timeToBuyFirstItem.SetActive(false);
                FaceHelp.SetActive(false);
            }
        }
        // Cleared every step, so a click counts for at most one physics step.
        clicked = false;

        // Moving Progress to 9 at once makes the tutorial start only once.
        if (PlayerPrefs.GetInt("Progress") == 8)
        {
            PlayerPrefs.SetInt("Progress", 9);
            Debug.Log("1");
            TimeToBuyFirstItem();
            FaceHelp.SetActive(true);
            timeToBuyFirstWepon = false;
        }


        myMoney.text = "Money:" + PlayerPrefs.GetInt("Money") + "$";
        // The door moves 0.1 per physics step until it passes its bound. It opens toward x 7.9 and
        // closes toward -0.5, and may overshoot by up to one step.
        if(moveDoor == true)
        {
            if(Door.transform.position.x < 7.9f)
            {
                Door.transform.position = new Vector3(Door.transform.position.x + 0.1f, Door.transform.position.y, Door.transform.position.z);
            }
        }
        if(moveDoor == false)
        {
            if(Door.transform.position.x > -0.5)
            {
                Door.transform.position = new Vector3(Door.transform.position.x - 0.1f, Door.transform.position.y, Door.transform.position.z);

            }
        }

    }

    public void TestUrSkills()
    {
        // Upgrade's raycastTarget is cleared while the shop or this panel is open, so it doubles
        // as the "nothing else open" check.
        if(Upgrade.GetComponent<Image>().raycastTarget == true)
        {
            musicBut.SetActive(false);
            isOpen = true;
            AchievementScript.isLookingAtAchiv = true;
            myUpgrade["TestUrSkills"].speed = 1;
            myUpgrade.Play("TestUrSkills");
            TestUrSkillsUI.GetComponent<Image>().raycastTarget = false;
            goToWork.GetComponent<Image>().raycastTarget = false;
            Upgrade.GetComponent<Image>().raycastTarget = false;
            TestUrSkillsBut.gameObject.SetActive(true);
        }
    }
    public void TestUrSkillsBack()
    {
        musicBut.SetActive(true);
        isOpen = false;
        TestUrSkillsUI.GetComponent<Image>().raycastTarget = true;
        AchievementScript.isLookingAtAchiv = false;
        TestUrSkillsBut.gameObject.SetActive(false);
        Upgrade.GetComponent<Image>().raycastTarget = true;
        goToWork.GetComponent<Image>().raycastTarget = true;
        // Plays the same clip in reverse by setting speed -1 and starting at its end.
        myUpgrade["TestUrSkills"].speed = -1;
        myUpgrade["TestUrSkills"].time = myUpgrade["TestUrSkills"].length;
        myUpgrade.Play("TestUrSkills");
    }

    public void OpenDoor()
    {
        musicBut.SetActive(false);
        // Resets the selection to the free entry so a stale powerNum and buy button are not
        // carried over.
        Power1();

        powerSelected.SetActive(true);
        weedInfo.SetActive(true);
        for (int i = 0; i<= 5; i++)
        {
            fruitSlicedPrefab[i].SetActive(true);
        }
        Upgrade.GetComponent<Image>().raycastTarget = false;
        smokeySmoke.SetActive(false);
        goToWork.GetComponent<Image>().raycastTarget = false;
        TestUrSkillsUI.GetComponent<Image>().raycastTarget = false;
        moveDoor = true;
        myUpgrade["MovingTowards"].speed = 1;
        myUpgrade.Play("MovingTowards");
        upgradesTMPBACK.SetActive(true);
        for(int i = 0; i<= 6; i++)
        {
            particleSystems[i].SetActive(true);
        }
    }
    public void CloseDoor()
    {
        musicBut.SetActive(true);
        powerSelected.SetActive(false);
        weedBuyBut.SetActive(false);
        weedInfo.SetActive(false);
        smokeySmoke.SetActive(true);
        TestUrSkillsUI.GetComponent<Image>().raycastTarget = true;
        goToWork.GetComponent<Image>().raycastTarget = true;
        myUpgrade["MovingTowards"].speed = -1;
        myUpgrade["MovingTowards"].time = myUpgrade["MovingTowards"].length;
        myUpgrade.Play("MovingTowards");
        moveDoor = false;
        for(int i = 0; i <= 6; i++)
        {
            particleSystems[i].SetActive(false);
        }
        // Items are hidden 1.1 s later. Upgrade stays unclickable until then, so the shop cannot
        // reopen while closing.
        Invoke("WeedFalse", 1.1f);
        upgradesTMPBACK.SetActive(false);
        
    }
    void WeedFalse()
    {
        for (int i = 0; i <= 5; i++)
        {
            fruitSlicedPrefab[i].SetActive(false);
        }
        Upgrade.GetComponent<Image>().raycastTarget = true;
    }


    public void GoToWorkAnimation()
    {
        myUpgrade.Play("GoToWorkAnimation");
    }

    public void GoToWork()
    {


        // Loads the scene by name, so "farm" must be in the build settings.
        SceneManager.LoadScene("farm");


    }
}
