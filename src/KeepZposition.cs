/*
 * Moves cut pieces into a jar. Every physics step, FixedUpdate schedules MovingToJarAnimation 0.5
 * s later, so the animation runs about once per step after a short delay. Untagged pieces below y
 * -1 are stopped, shrunk by 0.01 per axis down to 0.2, and pushed into a band between y -1 and -4.
 * Inside x -1 to 0 and y -2 to -4, a piece is destroyed and WeightCollider.budTreamed is set.
 * Tagged pieces below y -0.5 move to z 8 and are removed after 1 s. Any piece is removed while
 * GM.bombedBomb is true.
 */
using UnityEngine;
using TMPro;

public class KeepZposition : MonoBehaviour
{
    float distanceFromMid;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnCollisionEnter(Collision collision)
    {

    }
    private void MovingToJarAnimation()
    {
        if (gameObject.tag == "Untagged")
        {
            if (transform.position.y < -1)
            {
                // Each step shifts x by -(x - 0.8)/5 - 0.3. At x = 2 that is -0.54, moving to
                // 1.46; at x = -2 it is +0.26, moving to -1.74. A piece exactly at -0.8 does not
                // move.
                distanceFromMid = transform.position.x - 0.8f;


                if (transform.position.y < -1)
                {
                    if (transform.position.y > -4)
                    {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 0);
                    }
                }


                if (transform.position.y < -4)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.1f, 0);
                }
                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                if (gameObject.transform.localScale.x > 0.2f)
                {
                    if (gameObject.transform.localScale.y > 0.2f)
                    {
                        if (gameObject.transform.localScale.z > 0.2f)
                        {
                            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.01f, gameObject.transform.localScale.y - 0.01f, gameObject.transform.localScale.z - 0.01f);
                        }
                    }
                }

                if (transform.position.x > -0.8f)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x - (distanceFromMid / 5) - 0.3f, gameObject.transform.position.y, 0);
                }
                if (transform.position.x < -0.8f)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x - (distanceFromMid / 5) - 0.3f, gameObject.transform.position.y, 0);
                }
            }
            if (transform.position.y < -2)
            {
                if (transform.position.x < 0)
                {
                    if (transform.position.x > -1)
                    {
                        if (transform.position.y > -4)
                        {
                            Destroy(gameObject);
                            WeightCollider.budTreamed = true;
                        }
                    }
                }
            }
        }
        else
        {
            if (gameObject.transform.position.y <= -0.5f)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 8f);
                Destroy(gameObject, 1);
            }
        }
    }
    void FixedUpdate()
    {
        if (GM.bombedBomb)
        {
            Destroy(gameObject);
        }
        Invoke("MovingToJarAnimation", 0.5f);
    }
}
