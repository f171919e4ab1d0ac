/*
 * Runs an achievement shelf. Start reveals each achievement object whose saved stat in PlayerPrefs
 * passes its threshold, then records every object's starting position. Update switches between two
 * states through the static isLookingAtAchiv. While the flag is true, holding the left button with
 * FruitMenuScript.isOpen set raycasts from the cursor; a hit shows the overlay, writes a title for
 * the hit name and moves that object. A later click while the flag is false hides the overlay and
 * puts every achievement back.
 */
using UnityEngine;
using TMPro;

public class AchievementScript : MonoBehaviour
{
    Ray ray;
    public GameObject cubeTransperant;
    public TextMeshProUGUI myTMPItem;
    public GameObject myTrasperantButton;
    RaycastHit hit;
    public static bool isLookingAtAchiv;
    public GameObject[] Achivements = new GameObject[10];
    Vector3[] myOldPos = new Vector3[10];
    void Start()
    {
        // All checks are strict and independent, and missing keys read as 0. A best combo of
        // exactly 5 reveals nothing, while a combo of 11 reveals both index 0 and index 2.
        if (PlayerPrefs.GetInt("HighCombo") > 5)
        {

            Achivements[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CutedBuds") > 1000)
        {

            Achivements[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("HighCombo") > 10)
        {
            Achivements[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CutedBuds") > 100)
        {
            Achivements[3].SetActive(true);
        }
        // Either mode's best score counts. A story score of 350 with a timed score of 0 reveals
        // index 9 but not 5 or 7.
        if (PlayerPrefs.GetFloat("StoryHighScore") > 300 || PlayerPrefs.GetFloat("TimedHighScore") > 300)
        {
            Achivements[9].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CutedBuds") > 10000)
        {
            Achivements[4].SetActive(true);
        }
        if (PlayerPrefs.GetFloat("StoryHighScore") > 500 || PlayerPrefs.GetFloat("TimedHighScore") > 500)
        {
            Achivements[5].SetActive(true);
        }
        if (PlayerPrefs.GetFloat("StoryHighScore") > 1000 || PlayerPrefs.GetFloat("TimedHighScore") > 1000)
        {
            Achivements[7].SetActive(true);
        }
        if (PlayerPrefs.HasKey("Power5"))
        {
            Achivements[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CutedBuds") > 1)
        {
            Achivements[8].SetActive(true);
        }
        

        // Starting false means the first click takes the restore branch, which sets the flag true
        // before anything can be picked.
        isLookingAtAchiv = false;

        // Every element of Achivements must be assigned, since each one's position is read for the
        // restore loop in Update.
        for (int i = 0; i < Achivements.Length; i++)
        {
            myOldPos[i] = Achivements[i].transform.position;
        }
    }

    void Update()
    {

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // The flag is cleared as soon as an item is hit. This keeps a held button from re-running
        // this on later frames.
        if (Input.GetMouseButton(0) && FruitMenuScript.isOpen && isLookingAtAchiv)
        {

            if (Physics.Raycast(ray, out hit))
            {
                isLookingAtAchiv = false;
                cubeTransperant.SetActive(true);
                myTrasperantButton.SetActive(true);
                // Names must match exactly, including the trailing space here. A hit on an
                // unlisted collider still shows the overlay and is still moved.
                if (hit.collider.name == "Zippo Lighter ")
                {
                    myTMPItem.text = "Combo Master \n 5 Combo!";
                }
                if (hit.collider.name == "Pipe")
                {
                    myTMPItem.text = "Power Master \n bought all wepons!!";
                }
                if (hit.collider.name == "BANG")
                {
                    myTMPItem.text = "Weed Cutter Machine \n 1000+ Buds cuted!!";
                }
                if (hit.collider.name == "PAPER")
                {
                    myTMPItem.text = "Combo Master \n 10 Combo!";
                }
                if (hit.collider.name == "grainder")
                {
                    myTMPItem.text = "Weed Cutter Machine \n 100+ Buds cuted!!";
                }
                if (hit.collider.name == "Jar")
                {
                    myTMPItem.text = "Weed Cutter Machine \n 10000+ Buds cuted!!";
                }
                if (hit.collider.name == "Lighter")
                {
                    myTMPItem.text = "Score ruler \n 500+ Score!!";
                }
                if (hit.collider.name == "OCB")
                {
                    myTMPItem.text = "Score ruler \n 1000+ Score!!";
                }
                if (hit.collider.name == "Scisors")
                {
                    myTMPItem.text = "Guts Ninja \n you started ur Journy!!";
                }
                if (hit.collider.name == "bud")
                {
                    myTMPItem.text = "Score ruler \n 300+ Score!!";
                }

                // This is a local position, so where the object lands depends on its parent.
                hit.collider.transform.localPosition = new Vector3(10.21f, 0.22f, -6.23f);
            }
        }
        else if (Input.GetMouseButtonDown(0) && isLookingAtAchiv == false)
        {
            // Restoring uses the world positions captured in Start, which undoes the move made on
            // a hit.
            isLookingAtAchiv = true;
            myTrasperantButton.SetActive(false);
            cubeTransperant.SetActive(false);
            myTMPItem.text = string.Empty;

            for (int i = 0; i < Achivements.Length; i++)
            {
                Achivements[i].transform.position = myOldPos[i];
            }
        }

    }
}
