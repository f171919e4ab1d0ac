/*
 * A launched item destroyed by a "Blade" trigger or by particles from "Pot2PS(Clone)", which
 * leaves debris facing the hitter, bumps GM.combo and zeroes GM.freezeTime. When particles from
 * "Gravity(Clone)" land while GM.PS4TIMER is at most 3, the effect's position is saved and Update
 * hauls the item toward it. A frame with GM.bombedBomb set removes the item whatever its state.
 */
using UnityEngine;

public class Freeze : MonoBehaviour
{
    public GameObject tordaviaPieces;
    public float startForce;
    /// <summary>
    /// Raised at capture and never lowered again, which blocks a second capture by any Gravity
    /// effect.
    /// </summary>
    bool colidedWithPS4;
    bool ShouldgoPS4;
    Rigidbody2D rb;
    Vector3 thePlace;

    void Update()
    {
        // While GM.PS4TIMER is at most 5 and GM.PS4happend is set, physics is stopped. The item
        // steps 0.1 per axis each frame toward the captured point. Afterwards gravity returns.
        if (ShouldgoPS4 == true && GM.PS4TIMER <= 5 && GM.PS4happend == true)
        {
            colidedWithPS4 = true;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0.0f;
            rb.gravityScale = 0f;
            // Every step changes both axes by 0.1, so an item exactly level with the target on
            // either axis stops moving.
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
            // Normal gravity returns after the pull; the velocity was zeroed during it, so the
            // item drops from rest.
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
        // Impulse strength is a whole number from 12 to 15, since integer Random.Range excludes
        // its maximum.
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
        // Destroy is deferred, so GM.freezeTime is still reset after it.
        Destroy(gameObject);
        GM.freezeTime = 0;
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.name == "Pot2PS(Clone)")
        {
            Vector3 direction = (other.transform.position - transform.position).normalized;
            // Turns the debris so its forward axis points at the hitter.
            Quaternion myRotation = Quaternion.LookRotation(direction);
            var pieces = Instantiate(tordaviaPieces, transform.position, myRotation);
            Destroy(pieces, 3f);
            OnHit();
        }

        if (other.name == "Gravity(Clone)" && colidedWithPS4 == false)
        {
            // A capture is taken only up to a timer of 3, though the pull itself lasts until the
            // timer passes 5.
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
            var pieces = Instantiate(tordaviaPieces, transform.position, myRotation);
            Destroy(pieces, 3f);
            OnHit();
        }
    }
}
