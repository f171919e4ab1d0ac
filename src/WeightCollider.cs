/*
 * Tracks harvested buds in a jar by polling static flags each frame. When budTreamed is raised, it
 * adds weight and lights buds to match. A full jar spawns brief popup and star effects and hides
 * the buds. bombedBomb clears the weight, and resetTheEndScore shows the final score.
 */
using UnityEngine;

public class WeightCollider : MonoBehaviour
{
    public static float timeToCountScore;
    public GameObject JarDissapear;
    
    public GameObject[] JarBuds = new GameObject[10];
    float i;

    public Animator jarEndAnimation;
    public GameObject JarAnimation;
    public static bool budTreamed;
    public GameObject jarStars;

    public GameObject scoreJar, Scale;
    // Start is called before the first frame update
    void Start()
    {
        jarEndAnimation = scoreJar.GetComponent<Animator>();
        timeToCountScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (GM.bombedBomb)
        {
            WeightScript.weight = 0;
            WeightScript.scales.text = WeightScript.weight.ToString();
            for (int j = 0; j < JarBuds.Length; j++)
            {
                JarBuds[j].SetActive(false);

            }
        }
        if (GM.resetTheEndScore)
        {
            Scale.SetActive(false);
            JarDissapear.SetActive(false);
            scoreJar.GetComponent<TMPro.TMP_Text>().text = GM.points.ToString() + "G";
            jarEndAnimation.enabled = true;
            // Accumulates seconds spent in the end-score state and is exposed statically.
            timeToCountScore += Time.deltaTime;
        }

        if (budTreamed)
        {
            // Cleared first so each raise of the flag adds weight only once.
            budTreamed = false;
            WeightScript.AddWeight();
            // Weight moves in half steps, so doubling gives a bud index: weight 2 gives 4.
            i = WeightScript.weight * 2;
          


            // Inclusive bound: weight 2 lights buds 0 through 4. AddWeight leaves weight below 5,
            // so this stays within the ten buds.
            for (int k=0; k <= i; k++)
            {
               
                JarBuds[k].SetActive(true);
            }
           

            // Set by the AddWeight call above, so the full-jar effects run in the same frame.
            if (WeightScript.resetJarBuds == true)
            {
               
                scoreJar.GetComponent<TMPro.TMP_Text>().text = GM.points.ToString() + "G";
                GameObject jarPopup = Instantiate(JarAnimation);
                GameObject stars = Instantiate(jarStars);
                Destroy(stars, 1);
                Destroy(jarPopup, 2f);
                for (int l = 0; l < JarBuds.Length; l++)
                {
                    JarBuds[l].SetActive(false);

                }
                WeightScript.resetJarBuds = false;


            }
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
    }
}
