/*
 * Seeds the two high-score keys with 0 if they are missing. Once other code sets the static
 * changeToMain, it waits just over one second before loading "Main". Start clears the flag because
 * static values persist across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public float timetochangescene;
    public static bool changeToMain;
    public Text CHS;
    public Text AHS;

    void Start()
    {
        changeToMain = false;
        timetochangescene = 0;
    }
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("HighScoreClassic"))
        {
            PlayerPrefs.SetInt("HighScoreClassic", 0);
        }
        if (!PlayerPrefs.HasKey("HighScoreArcade"))
        {
            PlayerPrefs.SetInt("HighScoreArcade", 0);
        }
    }

    void Update()
    {
        if (changeToMain)
        {
            timetochangescene += Time.deltaTime;
            if (timetochangescene > 1)
            {
                SceneManager.LoadScene("Main");
            }
        }
    }
}
