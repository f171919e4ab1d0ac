/*
 * Keeps the jar weight as shared static state and mirrors it on this object's TextMeshPro label.
 * Start must run before AddWeight or ResetWeight, because both write to that label.
 */
using UnityEngine;

public class WeightScript : MonoBehaviour
{
    [SerializeField] public static bool resetJarBuds;
    public static TMPro.TextMeshPro scales;
    public static float weight;
    // Start is called before the first frame update
    void Start()
    {
        resetJarBuds=false;
        weight = 0;
        scales = GetComponent<TMPro.TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GM.resetTheEndScore)
        {
            scales.enabled = false;
        }
    }

    public static void AddWeight()
    {
        if(GM.DoublePoints == true)
        {
            weight += 1f;
        }
        else
        {
            weight += .5f;
        }
        // Every 5 units fills a jar and awards five points, and the remainder carries over. For
        // example, 4.5 plus 1 under double points leaves 0.5.
        if (weight >= 5)
        {
            weight -= 5;
           
            resetJarBuds = true;
            GM.points += 5f;
        }
        scales.text = weight.ToString();
    }

    public static void ResetWeight()
    {
        weight = 0;
        scales.text = weight.ToString();
    }
}
