using UnityEngine;

/// <summary>
/// Effect toggles with no state of their own. Start and end calls can come in any order and may
/// repeat.
/// </summary>
public class HeartFireSmokeySmoke : MonoBehaviour
{
    public GameObject heartFire;
    public GameObject heartSmoke;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void StartFire()
    {
        heartFire.SetActive(true);
    }
    public void StartSmoke()
    {
        heartSmoke.SetActive(true);
    }
    public void EndFire()
    {
        heartFire.SetActive(false);

    }
    public void EndSmoke()
    {
        heartSmoke.SetActive(false);
    }
}
