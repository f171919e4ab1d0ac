/*
 * Handles clicks on level-select objects by checking the clicked object's tag and name. Level
 * tiles tint red. The arrow buttons page PlayerPrefs "Stage" in steps of six and raise
 * Farmmanager.changeButs so the manager rebuilds the visible buttons. Other objects tint black and
 * may store a power choice in "myPower" or load the "Menu" scene. Moving the pointer off the
 * object restores white.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FarmButtons : MonoBehaviour
{
    private Material myMaterial;
    // Start is called before the first frame update
    void Start()
    {
        myMaterial = GetComponent<Renderer>().material;
    }

    void OnMouseDown()
    {
        if (gameObject.tag == "LVLS")
        {
            myMaterial.color = Color.red;
        }
        else if (gameObject.name == "RightButton")
        {
            // From Stage 1 the pages run 1, 7, … 49, 55; at 55 this test fails, so the tenth page
            // is the last.
            if (PlayerPrefs.GetInt("Stage") < 54)
            {
                PlayerPrefs.SetInt("Stage", PlayerPrefs.GetInt("Stage") + 6);
                Farmmanager.changeButs = true;
            }
        }
        else if (gameObject.name == "LeftButton")
        {
            // Stepping back from 7 reaches 1, where this test stops further paging.
            if (PlayerPrefs.GetInt("Stage") > 1)
            {
                PlayerPrefs.SetInt("Stage", PlayerPrefs.GetInt("Stage") - 6);
                Farmmanager.changeButs = true;
            }
        }
        else
        {

            myMaterial.color = Color.black;
            if (gameObject.name == "Cube (8)")
            {
                PlayerPrefs.SetInt("myPower", 0);
            }
            // Cubes 9 to 13 store powers 1 to 5 only when their child named "lock" is inactive;
            // Cube (8) needs no such check.
            if (gameObject.name == "Cube (9)" && gameObject.transform.Find("lock").gameObject.activeInHierarchy == false)
            {
                PlayerPrefs.SetInt("myPower", 1);
            }



            if (gameObject.name == "Cube (10)" && gameObject.transform.Find("lock").gameObject.activeInHierarchy == false)
            {
                PlayerPrefs.SetInt("myPower", 2);
            }
            if (gameObject.name == "Cube (11)" && gameObject.transform.Find("lock").gameObject.activeInHierarchy == false)

            {
                PlayerPrefs.SetInt("myPower", 3);
            }
            if (gameObject.name == "Cube (12)" && gameObject.transform.Find("lock").gameObject.activeInHierarchy == false)

            {
                PlayerPrefs.SetInt("myPower", 4);
            }
            if (gameObject.name == "Cube (13)" && gameObject.transform.Find("lock").gameObject.activeInHierarchy == false)

            {
                PlayerPrefs.SetInt("myPower", 5);
            }



            if (gameObject.name == "Back")
            {
                SceneManager.LoadScene("Menu");
            }



        }
    }

    private void OnMouseExit()
    {
        myMaterial.color = Color.white;
    }

    public void Update()
    {

    }

    /// <summary>
    /// Each SetPowerN stores N - 1, the same values the cubes store.
    /// </summary>
    public void SetPower1()
    {
        PlayerPrefs.SetInt("myPower", 0);
    }

    public void SetPower2()
    {
        PlayerPrefs.SetInt("myPower", 1);
    }
    public void SetPower3()
    {
        PlayerPrefs.SetInt("myPower", 2);
    }
    public void SetPower4()
    {
        PlayerPrefs.SetInt("myPower", 3);
    }
    public void SetPower5()
    {
        PlayerPrefs.SetInt("myPower", 4);
    }
    public void SetPower6()
    {
        PlayerPrefs.SetInt("myPower", 5);
    }
}
