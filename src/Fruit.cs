/*
 * Drives one spawned bud from launch until it is cut, destroyed or lost. Start counts the bud
 * against GM.amountBudsForLevel, gives it a random upward impulse and a random spin. Update then
 * applies per-tag behaviour: BUD4 hovers at its apex, BUD3 bounces once, BUD6 is cut
 * automatically, and a captured BUD2 is pulled toward a stored point. A blade trigger or particle
 * hit spawns the slice prefab and effects, then funnels into OnHit, which updates the combo and
 * the saved cut count. State is shared through static fields on GM, spawner and this class.
 */
using System;
using UnityEngine;

public class Fruit : MonoBehaviour
{
    public GameObject Axe;
    public bool isLife;
    private bool isSliced;
    public GameObject fruitSlicedPrefab;
    public float startForce;
    public GameObject budCutedPS;
    private float z;
    private float x;
    private float y;
    private Rigidbody2D rb;
    public GameObject Pot2PS;
    private int shouldBeSpecial;
    /// <summary>
    /// Position of the special BUD2 that set GM.PS4happend; static, so it is shared by all buds.
    /// </summary>
    public static Vector3 ps4ToGo;
    /// <summary>
    /// Target for the capture pull, copied from the particle object that hit this BUD2.
    /// </summary>
    private Vector3 thePlace;
    private bool colidedWithPS4;
    private bool ShouldgoPS4;
    
    /// <summary>
    /// Set once the bud has been above y 0; BUD3 bounces only after this, so a bud spawned low
    /// cannot bounce at once.
    /// </summary>
    private bool wasUp;

    private bool bouncedUp;

    private float myHighestPos;

    private float checkingMyHighestPos;

    public float timeToDrop;

    private bool dropTime;

    // Start is called before the first frame update
    void Start()
    {
        GM.amountBudsForLevel--;
        bouncedUp = false;
        wasUp = false;
        colidedWithPS4 = false;
        ShouldgoPS4 = false;
        // The int overload of Random.Range excludes its maximum, so the force is 12 to 15.
        startForce = UnityEngine.Random.Range(12, 16);
        isLife = false;
        isSliced = false;
        // Spin rates in degrees per second for each axis, integers from -150 to 149, applied in
        // Update.
        x = UnityEngine.Random.Range(-150, 150);
        y = UnityEngine.Random.Range(-150, 150);
        z = UnityEngine.Random.Range(-150, 150);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce, ForceMode2D.Impulse);

        // Starts far below the play area so the first BUD4 frame always records its height as the
        // new peak.
        checkingMyHighestPos = -20;
        timeToDrop = 0;
    }
    private void Update()
    {
        // Peak detection: the highest y seen is kept while rising. On the first frame y is lower,
        // the bud is frozen in place and dropTime starts the hover. For example, heights 2.0, 2.5,
        // 2.4 freeze it at 2.4. A frame with y equal to the peak changes nothing.
        if (gameObject.tag == "BUD4")
        {
           myHighestPos = gameObject.transform.position.y;
           if (myHighestPos > checkingMyHighestPos && !dropTime)
            {
                checkingMyHighestPos = myHighestPos;
            }
           else if (checkingMyHighestPos > myHighestPos && !dropTime)
            {
                rb.gravityScale = 0;
                rb.velocity = Vector3.zero;
                rb.angularVelocity = 0;
                dropTime = true;
            }
           if (dropTime)
            {
                timeToDrop += Time.deltaTime;
                // After one second of hovering gravity returns and the first child is hidden. Both
                // are re-applied every later frame.
                if (timeToDrop > 1)
                {
                    rb.gravityScale = 1;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
            }
             
        }

        if (gameObject.tag == "BUD6")
        {
            // While spawner.PS6DEATH is set, every BUD6 inside these on-screen bounds is cut with
            // its effects. The isSliced guard in OnHit stops repeat cuts.
            if (spawner.PS6DEATH)
            {
                if (gameObject.transform.position.y > -4.65)
                {
                    if (gameObject.transform.position.x > -8.63)
                    {
                        if (gameObject.transform.position.x < 8.63)
                        {
                            var direction = (gameObject.transform.position - transform.position).normalized;
                            var quaternion = Quaternion.LookRotation(direction);
                            Instantiate(fruitSlicedPrefab, transform.position, quaternion);

                            GameObject ps = Instantiate(budCutedPS, transform.position, Quaternion.Euler(0, 90, 0));
                            Destroy(ps, 3);

                            GameObject ps2 = Instantiate(Pot2PS, transform.position, Pot2PS.transform.rotation);
                            Destroy(ps2, 3);
                            OnHit();
                        }
                    }
                }
            }
        }

        if (gameObject.transform.position.y > 0)
        {
            wasUp = true;
        }

        if (gameObject.tag == "BUD3")
        {
           // One bounce only. The velocity is zeroed first so the impulse gives the same
           // startForce kick however fast the bud was falling.
           if (transform.position.y < -4f && wasUp &&!bouncedUp )
            {
                GameObject ps2 = Instantiate(Pot2PS, transform.position, Pot2PS.transform.rotation);
                Destroy(ps2, 3);
                bouncedUp = true;
                rb.velocity = Vector3.zero;
                rb.angularVelocity = 0;

                rb.AddForce(Vector2.up * startForce, ForceMode2D.Impulse);
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // Capture pull: while the GM timer is at most 5 and PS4happend is set, physics is frozen
        // and the bud steps 0.1 per frame diagonally toward thePlace. It moves only while it
        // differs on both axes. Otherwise gravity is restored.
        if (ShouldgoPS4)
        {

            if (GM.PS4TIMER <= 5 && GM.PS4happend)
            {

                colidedWithPS4 = true;
                rb.velocity = Vector3.zero;
                rb.angularVelocity = 0;
                rb.gravityScale = 0;
                if (transform.position.y < thePlace.y)
                {
                    if (transform.position.x < thePlace.x)
                    {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x + 0.1f, gameObject.transform.position.y + 0.1f, 0);

                    }
                }

                if (transform.position.y > thePlace.y )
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

                if (transform.position.y > thePlace.y )
                {
                    if (transform.position.x > thePlace.x)
                    {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.1f, gameObject.transform.position.y - 0.1f, 0);

                    }
                }

            }

            else
            {
                rb.gravityScale = 1;
            }
        }

        // Rerolled every frame to 0–3. A value of 1 makes a blade hit on BUD5 or BUD2 special, so
        // each hit has a one in four chance.
        shouldBeSpecial = UnityEngine.Random.Range(0, 4);
        if(GM.bombedBomb)    
        {

            // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
            Destroy(gameObject);        
        }
        transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
        // isLife marks that this bud has already cost its life, so a missed bud below -7.32 in
        // game mode 1 takes exactly one.
        if (isLife == false && PlayerPrefs.GetInt("GameMode") == 1)
        {
            if (transform.position.y < -7.32)
            {
                if (PlayerPrefs.GetInt("GameMode") == 1)
                {
                    GameObject axeHolder = Instantiate(Axe, new Vector3(gameObject.transform.position.x, -4, gameObject.transform.position.z), Axe.transform.rotation);
                    Destroy(axeHolder, 1);
                }
                GM.life--;
                isLife = true;
            }
        }
    }
    /// <summary>
    /// Cuts the bud once: a combo starting from 0 is flagged, the saved cut count grows, and the
    /// object is destroyed at the end of this frame.
    /// </summary>
    void OnHit()
    {
        // OnHit can be reached from the blade trigger, a particle hit and the BUD6 sweep. This
        // flag keeps one bud from being counted twice.
        if (isSliced)
        {
            return;
        }
        isSliced = true;
        if (GM.combo == 0)
        {
            GM.startedCombo = true;
        }
        GM.combo += 1;
        Destroy(gameObject);
        PlayerPrefs.SetInt("CutedBuds", PlayerPrefs.GetInt("CutedBuds") + 1);
    }
    void OnParticleCollision(GameObject other)
    {
        // BUD5 is cut by any particle collision, with the slice facing away from the particle
        // object.
        if (gameObject.tag == "BUD5")
        {
            var direction = (other.transform.position - transform.position).normalized;
            var quaternion = Quaternion.LookRotation(direction);
            Instantiate(fruitSlicedPrefab, transform.position, quaternion);
            GameObject ps = Instantiate(budCutedPS, transform.position, quaternion);
            Destroy(ps, 0.6f);

            OnHit();

        }
        // Captures a BUD2 once, and only while the GM timer is at most 3. Update then pulls it
        // toward the particle object's position recorded here.
        if (gameObject.tag == "BUD2" && !colidedWithPS4 && GM.PS4TIMER <= 3)
        {
            colidedWithPS4 = true;
            thePlace = other.transform.position;
            ShouldgoPS4 = true;
        }

    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only colliders tagged Blade cut. The slice prefab is rotated to face the blade, and the
        // effect and its lifetime depend on the tag.
        if (col.tag == "Blade")
        {

            var direction = (col.transform.position - transform.position).normalized;
            var quaternion = Quaternion.LookRotation(direction);
            Instantiate(fruitSlicedPrefab, transform.position, quaternion);
            if (gameObject.tag == "BUD4")
            {
                GameObject ps = Instantiate(budCutedPS, transform.position, budCutedPS.transform.rotation);
                Destroy(ps, 3);
            }
            else if (gameObject.tag == "BUD3")
            {
                GameObject ps3 = Instantiate(budCutedPS, transform.position, budCutedPS.transform.rotation);
                Destroy(ps3, 3);
            }
            else if (gameObject.tag == "BUD5")
            {
                GameObject ps = Instantiate(budCutedPS, transform.position, quaternion);
                Destroy(ps, 0.6f);
                if (shouldBeSpecial == 1)
                {
                    GameObject ps2 = Instantiate(Pot2PS, transform.position, Pot2PS.transform.rotation);
                    Destroy(ps2, 3);
                }
            }
            else if (gameObject.tag == "BUD2" && !GM.PS4happend)
            {
                GameObject ps = Instantiate(budCutedPS, transform.position, quaternion);
                Destroy(ps, 3);

                if (shouldBeSpecial == 1)
                {
                    GameObject ps2 = Instantiate(Pot2PS, transform.position, Pot2PS.transform.rotation);
                    Destroy(ps2, 5);
                    // Records where the event started and raises the flag that gates the capture
                    // pull in Update.
                    ps4ToGo = transform.position;
                    GM.PS4happend = true;
                }
            }
            else
            {
                GameObject ps = Instantiate(budCutedPS, transform.position, quaternion);
                Destroy(ps, 0.6f);
            }

            OnHit();

        }
    }
}
