using UnityEngine;

public class ScoreJarBuds : MonoBehaviour
{
    public GameObject[] JarBuds = new GameObject[38];
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Assumes at least 38 children. One jar bud appears per 10 points and they are never
        // hidden again, e.g. 125 points shows buds 0 to 12.
        for (int i = 0; i <= 37; i++)
        {
            JarBuds[i] = gameObject.transform.GetChild(i).gameObject;
            if (GM.points / 10 > i)
            {
                JarBuds[i].SetActive(true);
            }
        }
    }
}
