/*
 * Holds per-level difficulty values for the spawner and, when clicked, launches the main scene
 * with them. Most properties recompute their value from the saved level number under "lvlP" on
 * every read, so a value written through a setter lasts only until the next read. OnMouseDown
 * saves the mode and level. It then hands this component and the fruit and huge prefabs for the
 * saved "myPower" index to spawner's static fields and loads the scene. Update keeps only the
 * power object matching that index active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TheLevel : MonoBehaviour
{

    private int budAmount;
    public int BudAmount
    {
        // Ten buds per level plus a base of ten: lvlP 4 gives 50.
        get { budAmount = 10 + PlayerPrefs.GetInt("lvlP") * 10; return budAmount; }
        set { budAmount = value; }
    }

    private int aMax;
    public int AMax
    {
        get
        {
            // Each range check overwrites aMax in turn. This gives 3 below level 10 and one more
            // per ten levels, up to 7 from level 40; lvlP 25 yields 5.
            if (PlayerPrefs.GetInt("lvlP") < 10)
            {
                aMax = 3;
            }
            if (PlayerPrefs.GetInt("lvlP") >= 10 && PlayerPrefs.GetInt("lvlP") < 20)
            {
                aMax = 4;
            }
            if (PlayerPrefs.GetInt("lvlP") >= 20 && PlayerPrefs.GetInt("lvlP") < 30)
            {
                aMax = 5;
            }
            if (PlayerPrefs.GetInt("lvlP") >= 30 && PlayerPrefs.GetInt("lvlP") < 40)
            {
                aMax = 6;
            }
            if (PlayerPrefs.GetInt("lvlP") >= 40)
            {
                aMax = 7;
            }
            return aMax;
        }
        set { aMax = value; }
    }

    private float minDelay;
    public float MinDelay
    {
        // The division is integer, so the delay drops a whole second only every 30 levels: lvlP 45
        // gives 45/30 = 1 and a minimum of 3.
        get { minDelay = 4 - PlayerPrefs.GetInt("lvlP") / 30; return minDelay; }
        set { minDelay = value; }
    }

    private float maxDelay;
    public float MaxDelay
    {
        get { maxDelay = 5 - PlayerPrefs.GetInt("lvlP") / 30; return maxDelay; }
        set { maxDelay = value; }
    }

    private float minbDelay;
    public float MinbDelay
    {
        get 
        { 
            // Bomb delays drop a second every 20 levels; together with MaxbDelay, lvlP 0 gives a 5
            // to 7 second bomb window.
            minbDelay = 5 - PlayerPrefs.GetInt("lvlP") / 20; 
            return minbDelay; }
        set { minbDelay = value; }
    }

    private float maxbDelay;
    public float MaxbDelay
    {
        get 
        { 

            maxbDelay = 7 - PlayerPrefs.GetInt("lvlP") / 20; 
            return maxbDelay; }
        set { maxbDelay = value; }
    }


    private float delayGrowth;
    public float DelayGrowth
    {
        get { 
            // Integer division yields 0 for any level below 200.
            delayGrowth = PlayerPrefs.GetInt("lvlP")/200; 
            return delayGrowth; }
        set { delayGrowth = value; }
    }


    private float bombGrowth;
    public float BombGrowth
    {
        get { 
            // The division happens before the multiply: lvlP 12 gives 12/5 = 2, times 0.008, so
            // 0.016.
            bombGrowth = PlayerPrefs.GetInt("lvlP")/5 * 0.008f; 
            return bombGrowth; }
        set { bombGrowth = value; }
    }


    private float gameProgress;
    public float GameProgress
    {
        get 
        {
            // Seconds between difficulty steps in spawner.progress; lvlP 60 gives 3 + 2 = 5.
            gameProgress = 3 + PlayerPrefs.GetInt("lvlP") / 30;
            return gameProgress; 
        }
        set { gameProgress = value; }
    }


    [SerializeField]
    private int level;
    public int Level
    {
        get { return level; }
        set { level = value; }
    }


    [SerializeField]
    private int stage;
    public int Stage
    {
        get { return stage; }
        set { stage = value; }
    }


   


    public Button MyButton;



    public void Update()
    {
        // Only the entry at the saved power index ends up active; an index outside the array
        // leaves all of them inactive.
        for (int i = 0; i < powers.Length; i++)
        {
            if (PlayerPrefs.GetInt("myPower") == i)
            {
                powers[i].SetActive(true);
            }
            else
            {
                powers[i].SetActive(false);
            }
            
        }
    }



    [SerializeField]
    private GameObject[] fruitss;
    [SerializeField]
    private GameObject[] fruitss1;
    [SerializeField]
    private GameObject[] fruitss2;
    [SerializeField]
    private GameObject[] fruitss3;
    [SerializeField]
    private GameObject[] fruitss4;
    [SerializeField]
    private GameObject[] fruitss5;
    [SerializeField]
    private GameObject[] huges;
    public GameObject[] powers;
    [SerializeField]
    private GameObject[][] fruitsByPower = new GameObject[6][];

	private void Start()
	{
        fruitsByPower[0] = fruitss;
        fruitsByPower[1] = fruitss1;
        fruitsByPower[2] = fruitss2;
        fruitsByPower[3] = fruitss3;
        fruitsByPower[4] = fruitss4;
        fruitsByPower[5] = fruitss5;
	}



	private void OnMouseDown()
    {
        // Objects tagged "Timed" start mode 2 without touching lvlP, so difficulty follows
        // whichever level number was saved last.
        if(gameObject.tag == "Timed")
        {
			// These static fields survive the scene load and are read by spawner when it starts,
			// which is why they are set before LoadScene.
			spawner.Huge = huges[PlayerPrefs.GetInt("myPower")];
			PlayerPrefs.SetInt("GameMode", 2);
			spawner.currentLevel = gameObject.GetComponent<TheLevel>();
			spawner.MyFruit = fruitsByPower[PlayerPrefs.GetInt("myPower")];
			SceneManager.LoadScene("main");
        }
        else
        {
			// The object's name must parse as an integer; that number becomes the saved level that
			// drives every derived property above.
			PlayerPrefs.SetInt("lvlP", int.Parse(gameObject.name));
			spawner.Huge = huges[PlayerPrefs.GetInt("myPower")];
			PlayerPrefs.SetInt("GameMode", 1);
			spawner.currentLevel = gameObject.GetComponent<TheLevel>();
			spawner.MyFruit = fruitsByPower[PlayerPrefs.GetInt("myPower")];
			SceneManager.LoadScene("main");
		}
    }
}
