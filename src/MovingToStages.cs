/*
 * OnMouseDown shows then hides every Levels object, and hides then shows powerStore, so after a
 * click Levels are inactive and powerStore is active.
 */
using UnityEngine;

public class MovingToStages : MonoBehaviour
{
    [SerializeField]
    GameObject powerStore;
    [SerializeField]
    GameObject[] Levels;
    private void OnMouseDown()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(true);
        }
        powerStore.SetActive(false);
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
        }
        powerStore.SetActive(true);


    }
}
