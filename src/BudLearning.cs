using UnityEngine;

/// <summary>
/// Tutorial helper. Pressing on an object tagged BUD1 sets canContinue so FaceScript can advance a
/// step.
/// </summary>
public class BudLearning : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     
            // This runs every frame the button is held. It only ever sets the flag to true, and
            // FaceScript clears it.
            if (Input.GetMouseButton(0)  &&  Physics.Raycast(ray, out hit))
            {
            Debug.Log(hit.collider.name);
            if (hit.collider.tag == "BUD1")
                {
                    FaceScript.canContinue = true;
                }
            }
    }

}
