/*
 * A launched pickup that is sliced by a "Blade" trigger or hit by "Pot2PS(Clone)" particles;
 * either way it spawns debris turned toward the hitter, adds to GM.combo, zeroes GM.doubleTime and
 * removes itself. Particles from "Gravity(Clone)" that arrive while GM.PS4TIMER is at most 3 store
 * that effect's position, and Update then draws the item there until the timer passes 5. Any frame
 * with GM.bombedBomb set destroys it.
 */
using UnityEngine;

public class DoublePoints : MonoBehaviour
{
    public float startForce;
    public GameObject doubleparts;
    /// <summary>
    /// Set on capture and never cleared, so each item can be captured by a Gravity effect only
    /// once.
    /// </summary>
    bool colidedWithPS4;
    bool ShouldgoPS4;
    Rigidbody2D rb;
    Vector3 thePlace;

    void Update()
    {
        // Pull toward the Gravity effect while GM.PS4TIMER is at most 5 and GM.PS4happend is set.
        // Physics is halted and the item steps 0.1 on both axes per frame. Gravity returns after
        // the pull ends.
        if (ShouldgoPS4 == true && GM.PS4TIMER <= 5 && GM.PS4happend == true)
        {
            colidedWithPS4 = true;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0.0f;
            rb.gravityScale = 0f;
            // Each branch reads the position fresh, so a step that crosses the target on one axis
            // can let a later branch step again in the same frame; an item exactly level with the
            // target on either axis is not moved.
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
        else if (ShouldgoPS4 == true)
        {
            // Reached once the pull ends; colidedWithPS4 stays true, so the item falls freely from
            // then on.
            rb.gravityScale = 1f;
        }

        if (GM.bombedBomb == true)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        colidedWithPS4 = false;
        ShouldgoPS4 = false;
        // Integer arguments give 12 to 15, because the upper bound is excluded.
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
        GM.combo++;
        // Destroy only takes effect later in the frame, so the reset below still runs.
        Destroy(gameObject);
        GM.doubleTime = 0;
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.name == "Pot2PS(Clone)")
        {
            Vector3 direction = (other.transform.position - transform.position).normalized;
            Quaternion myRotation = Quaternion.LookRotation(direction);
            var pieces = Instantiate(doubleparts, transform.position, myRotation);
            Destroy(pieces, 3f);
            OnHit();
        }

        if (other.name == "Gravity(Clone)" && colidedWithPS4 == false)
        {
            // Capture is accepted only up to a timer of 3, while the pull itself keeps going until
            // the timer passes 5.
            if (GM.PS4TIMER <= 3)
            {
                colidedWithPS4 = true;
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
            Quaternion myRotation = Quaternion.LookRotation(direction);
            var pieces = Instantiate(doubleparts, transform.position, myRotation);
            Destroy(pieces, 3f);
            OnHit();
        }






    }
}
