/*
 * Drives a sativa bud thrown upward. A blade touch, or particles from "Pot2PS(Clone)", spawns a
 * sliced copy for 3 s and adds to GM.combo, starting the combo window on the first hit. It then
 * destroys the bud and zeroes GM.sativaTime, which turns GM's sativa effect on for 7 s. Particles
 * from "Gravity(Clone)" within the first 3 s of the PS4 window record a target point. While
 * PS4TIMER is at most 5 and PS4happend is true, the bud drops its physics and steps toward that
 * point; afterwards gravity returns. It is destroyed while GM.bombedBomb is true.
 */
using UnityEngine;

public class Sativa : MonoBehaviour
{
    public GameObject sativaSlicedPrefab1;
    public float startForce;
    bool colidedWithPS4;
    bool ShouldgoPS4;
    Rigidbody2D rb;
    Vector3 thePlace;
    void Update()
    {
        if (ShouldgoPS4 && GM.PS4TIMER <= 5 && GM.PS4happend)
        {
            colidedWithPS4 = true;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            rb.gravityScale = 0;
            // Each branch needs a strict difference on both axes, so a bud level with the target
            // in x or y stops moving. Otherwise it moves 0.1 diagonally per frame.
            if (transform.position.y < thePlace.y)
            {
                if (transform.position.x < thePlace.x)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x + 0.1f, gameObject.transform.position.y + 0.1f, 0);
                }
            }

            if (transform.position.y > thePlace.y)
            {
                if (transform.position.x < thePlace.x)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x + 0.1f, gameObject.transform.position.y - 0.1f, 0);
                }
            }
            if (transform.position.y < thePlace.y)
            {
                if (transform.position.x > thePlace.x)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.1f, gameObject.transform.position.y + 0.1f, 0);
                }
            }

            if (transform.position.y > thePlace.y)
            {
                if (transform.position.x > thePlace.x)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.1f, gameObject.transform.position.y - 0.1f, 0);
                }
            }
        }
        else if (ShouldgoPS4)
        {
            rb.gravityScale = 1;
        }
        if (GM.bombedBomb)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        colidedWithPS4 = false;
        ShouldgoPS4 = false;
        // Integer Random.Range gives an impulse of 12 to 15.
        startForce = Random.Range(12, 16);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce, ForceMode2D.Impulse);
    }
    void OnHit()
    {
        if (GM.combo == 0)
        {
            GM.startedCombo = true;
        }
        GM.combo += 1;
        Destroy(gameObject);
        GM.sativaTime = 0;
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.name == "Pot2PS(Clone)")
        {
            Vector3 direction = (other.transform.position - transform.position).normalized;
            // The sliced copy is turned to face the cutter.
            Quaternion rotation = Quaternion.LookRotation(direction);

            GameObject slicedSativa = Instantiate(sativaSlicedPrefab1, transform.position, rotation);
            Destroy(slicedSativa, 3f);

            OnHit();
        }

        if (other.name == "Gravity(Clone)")
        {
            if ((colidedWithPS4 == false) && (GM.PS4TIMER <= 3))
            {
                thePlace = other.transform.position;
                ShouldgoPS4 = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Blade")
        {
            Vector3 direction = (col.transform.position - transform.position).normalized;
            Quaternion rotation = Quaternion.LookRotation(direction);

            GameObject slicedSativa = Instantiate(sativaSlicedPrefab1, transform.position, rotation);
            Destroy(slicedSativa, 3f);

            OnHit();
        }
    }

}
