// Stand-in of the frost image effect on the main camera (a renderer): it holds FrostAmount and draws nothing.
using UnityEngine;

public class FrostEffect : MonoBehaviour
{
    public float FrostAmount;
}
