/*
 * Refreshes the farm menu from PlayerPrefs every frame: music on or off, the money text, the
 * unlock icons, and the stage header with its one highlighted stage object. The level buttons are
 * rebuilt once in Start. They are rebuilt again whenever another script sets the static changeButs
 * flag, which Update clears after the rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Farmmanager : MonoBehaviour
{
    public TextMeshProUGUI moneyText;
    public GameObject AllMyLevels;
    public TextMeshPro currStage;
    public Button RightButton;
    public Button LeftButton;
    public static bool changeButs;
    public GameObject[] stageEvvozo = new GameObject[10];
    public GameObject[] lockets = new GameObject[5];
    public GameObject FACE;
    public GameObject musicgame;
    void Update()
    {
        // Only values 1 and 2 change the music object; any other value leaves it as it was.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            musicgame.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Music") == 2)
        {
            musicgame.SetActive(false);
        }
        moneyText.text = "Money :" + PlayerPrefs.GetInt("Money") + "$";
        // Lockets are only hidden here and never shown again, so an unlock holds for the rest of
        // the scene.
        if (PlayerPrefs.GetInt("Power1") > 1)
        {
            lockets[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Power2") > 1)
        {
            lockets[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Power3") > 1)
        {
            lockets[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Power4") > 1)
        {
            lockets[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Power5") > 1)
        {
            lockets[4].SetActive(false);
        }
        if (FaceScript.faceTime == true)
        {
            FACE.SetActive(true);
        }
        else
        {
            FACE.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Stage") > 0)
        {
            // Integer division maps six stages to one page: Stage 1 and 6 give 1, 7 gives 2, 55
            // gives 10, and index page - 1 is the only entry shown.
            currStage.text = "Stage " + (PlayerPrefs.GetInt("Stage") + 5) / 6;
            for (int i = 0; i <= 9; i++)
            {
                if (i == (PlayerPrefs.GetInt("Stage") + 5) / 6 - 1)
                {
                    stageEvvozo[i].SetActive(true);
                }
                else
                {
                    stageEvvozo[i].SetActive(false);
                }
            }
        }
        else
        {
            currStage.text = "Training";
            for (int i = 0; i <= 1; i++)
            {
                stageEvvozo[i].SetActive(false);
            }

        }
        if (changeButs == true)
        {
            PutActiveRightButtons();
            changeButs = false;
        }
    }
    void Start()
    {
        changeButs = false;
        PutActiveRightButtons();
    }

    /// <summary>
    /// onClickN stores N - 1, the same values as FarmButtons.SetPowerN.
    /// </summary>
    public void onClick1()
    {
        PlayerPrefs.SetInt("myPower", 0);
    }
    private void PutActiveRightButtons()
    {
        // Passing true includes inactive children, and the array also holds AllMyLevels itself.
        Transform[] childActiveObjects = AllMyLevels.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in childActiveObjects)
        {
            // Every name of one or two characters is hidden first, then shown again if it spells a
            // number from Stage to Stage + 5; for Stage 7 that is "7" to "12".
            if (child.name.Length <= 2)
            {
                child.gameObject.SetActive(false);
            }
            for (int i = PlayerPrefs.GetInt("Stage"); i <= PlayerPrefs.GetInt("Stage") + 5; i++)
            {
                if (child.name == "" + i)
                {
                    child.gameObject.SetActive(true);
                }
            }


        }
    }
    public void onClick2()
    {
        PlayerPrefs.SetInt("myPower", 1);
    }
    public void onClick3()
    {
        PlayerPrefs.SetInt("myPower", 2);
    }
    public void onClick4()
    {
        PlayerPrefs.SetInt("myPower", 3);
    }
    public void onClick5()
    {
        PlayerPrefs.SetInt("myPower", 4);
    }
    public void onClick6()
    {
        PlayerPrefs.SetInt("myPower", 5);
    }
}
