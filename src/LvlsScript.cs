/*
 * Drives one level tile whose GameObject name must parse as an integer, or int.Parse throws. Each
 * frame it shows stars from the saved lvl+name count, keeps the better result for the last won
 * level, and locks or unlocks the tile against lvlO.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LvlsScript : MonoBehaviour
{
    //all the stuff we need to lock levels and show stars and title
    GameObject myText;
    TextMeshPro myTitle;
    Material myColor;
    GameObject myStars;
    // Start is called before the first frame update
    void Start()
    {
        myText = gameObject.transform.GetChild(0).gameObject;
        myTitle = myText.GetComponent<TextMeshPro>();
        myStars = gameObject.transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        //checks if we have a high sscore 

        if(PlayerPrefs.GetInt("lvl" + gameObject.name) == 3)
        {
            // Stars are only switched on, never off. A count copied below shows from the next
            // frame.
            myStars.transform.GetChild(2).gameObject.SetActive(true);
            myStars.transform.GetChild(0).gameObject.SetActive(true);
            myStars.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("lvl" + gameObject.name) == 2)
        {
            myStars.transform.GetChild(0).gameObject.SetActive(true);
            myStars.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("lvl" + gameObject.name) == 1)
        {
            myStars.transform.GetChild(0).gameObject.SetActive(true);
        }
        

        // The won result is read from a key that is just the level number. It is copied only when
        // no count exists or the new one is higher.
        if (int.Parse(gameObject.name) == GM.lastWonLevel)
        {
            
            if (!PlayerPrefs.HasKey("lvl" + gameObject.name))
            {
                Debug.Log("Got In" + GM.lastWonLevel);
                PlayerPrefs.SetInt("lvl" + gameObject.name,
            PlayerPrefs.GetInt("" + GM.lastWonLevel));
            }
            else if (PlayerPrefs.GetInt("lvl" + gameObject.name) < PlayerPrefs.GetInt("" + GM.lastWonLevel))
            {
                Debug.Log("Got In" + GM.lastWonLevel);
                PlayerPrefs.SetInt("lvl" + gameObject.name,
            PlayerPrefs.GetInt("" + GM.lastWonLevel));
            }
        }
        if (!PlayerPrefs.HasKey("lvlO"))
        {
            PlayerPrefs.SetInt("lvlO", 1);

        }

        // For example, with lvlO at 3, tile 4 shows Locked with its collider off so clicks miss
        // it. Timed tiles never lock.
        if (PlayerPrefs.GetInt("lvlO") < int.Parse(gameObject.name) && gameObject.tag != "Timed")
        {
            myTitle.text = "Locked";
            gameObject.GetComponent<Collider>().enabled = false;
           myTitle.color = Color.black;

           
        

        }
        else
        {
           
           
                gameObject.GetComponent<Collider>().enabled = true;
                myTitle.text = "Level " + int.Parse(gameObject.name);
           
            

        }
    }

   
}
