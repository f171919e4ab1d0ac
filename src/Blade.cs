using UnityEngine;

/// <summary>
/// The swipe. While the left button is held it follows the mouse on z = 0 with its trigger
/// collider on, so the buds it touches are cut; mouseplace is where GM and HugeWeedScript put
/// their labels.
/// </summary>
public class Blade : MonoBehaviour
{
    public static Vector3 mouseplace;

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mouseplace = new Vector3(point.x, point.y, 0);
            transform.position = mouseplace;
            GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            GetComponent<Collider2D>().enabled = false;
        }
    }
}
