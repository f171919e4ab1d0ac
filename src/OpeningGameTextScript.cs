using UnityEngine;

/// <summary>
/// Behaviour with no logic; it does nothing at runtime.
/// </summary>
public class OpeningGameTextScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
