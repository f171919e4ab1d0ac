using UnityEngine;

public class hugepartsscript : MonoBehaviour
{
    public float timetoendgame;
    // Start is called before the first frame update
    void Start()
    {
        timetoendgame = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // After 0.1 s this signals GM that the round may end; GM still waits until no buds remain.
        timetoendgame += Time.deltaTime; if (timetoendgame>=0.1) { GM.endgame = true; }
    }
}
