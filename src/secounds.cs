/*
 * Counts a displayed value that runs from 01 to 60 and then wraps, advancing one step every 0.03
 * seconds of scaled time from Awake onward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class secounds : MonoBehaviour
{
    [SerializeField]
    private int seconds;
    [SerializeField]
    private TMP_Text sec;
    void Awake()
    {
        seconds = 0;
        StartCoroutine(RunSeconds());
    }
    IEnumerator RunSeconds()
    {
        while (true)
        {
            yield return new WaitForSeconds(.03f);
            seconds++;
            if(seconds == 61)
            {
                seconds = 1;
            }
            // Values below 10 get a leading zero, so 7 shows as 07.
            if(seconds < 10)
            {
                sec.text = "0" + seconds;
            }
            else
            {
                sec.text = seconds.ToString();
            }
        }
    }
}
