/*
 * Drags the view sideways with the mouse in the bottom 150 pixels of the screen, and eases camera3
 * back once it is released past x 34 or below -0.5.
 */
using UnityEngine;

public class CameraFarmScript : MonoBehaviour
{
    public Camera camera3;
    private Vector3 dragOrigin;
    public float panSpeed = 0.01f;
    float moveSmooth = 0.003f;
    public float x;
    Vector3 oldPos;
    /// <summary>
    /// Restores a full-screen viewport starting at x 0; camera3 falls back to the main camera only
    /// when this object has no Camera component.
    /// </summary>
    public void ResetCamera()
    {
        if (GetComponent<Camera>() == null)
        {
            camera3 = Camera.main;
        }

        x = 0f;
        camera3.rect = new Rect(x, 0, 1, 1);

    }
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.y < 150)
            {
                dragOrigin = new Vector3(Input.mousePosition.x, 0, 0);
            }

        }

        if (Input.GetMouseButton(0))
        {
            if (camera3.transform.position.x < 38)
            {
                if (camera3.transform.position.x > -5)
                {
                    if (Input.mousePosition.y < 150)
                    {
                        Vector3 difference = new Vector3(Input.mousePosition.x, 0, 0);
                        Vector3 pos = dragOrigin - difference;
                        // The offset is measured from the press point, not the last frame, so
                        // holding still keeps moving: origin 500 and cursor 400 give (100,0,0) / 2
                        // * 0.003 = 0.15 units each frame.
                        transform.position = transform.position + pos / 2f * moveSmooth;
                    }

                }
            }
        }
        if (camera3.transform.position.x > 34 && !Input.GetMouseButton(0))
        {
            camera3.transform.Translate(-10 * Time.deltaTime, 0f, 0f);
        }
        if (camera3.transform.position.x < -0.5f & !Input.GetMouseButton(0))
        {
            camera3.transform.Translate(10 * Time.deltaTime, 0f, 0f);
        }

    }
}
