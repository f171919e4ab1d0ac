/*
 * A launched hazard that spins at random rates. On its first "Blade" contact it spawns a
 * one-second blast, resets GM.afterBomb and, in GameMode 1, costs a life, then disappears 0.2
 * seconds later.
 */
using UnityEngine;

public class bomb : MonoBehaviour
{
    public static Vector3 firePlace;
    public bool blowup;
    public float startForce;
    float z;
    float x;
    float y;
    Rigidbody2D rb;
    bool isBombed;
    public GameObject bombPS;
    void Awake()
    {
        isBombed = false;
    }
    void Start()
    {

        startForce = Random.Range(12, 16);
        // Each axis spins at a whole-number rate from -150 to 149 degrees per second.
        x = Random.Range(-150, 150);
        y = Random.Range(-150, 150);
        z = Random.Range(-150, 150);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce, ForceMode2D.Impulse);
    }

    // Update is called once per frame
    void Update()
    {

        transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
        if (blowup == true)
        {
            // Scale doubles every frame until destruction; at 60 frames per second that is about
            // twelve doublings, near 4096 times.
            transform.localScale = new Vector3(transform.localScale.x * 2, transform.localScale.y * 2, transform.localScale.z * 2);
        }
    }
    void BombBombed()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "Blade")
        {

            firePlace = transform.position;
            var blast = Instantiate(bombPS, firePlace, bombPS.transform.rotation);
            Destroy(blast, 1f);
            GM.afterBomb = 0;
            blowup = true;
            Destroy(gameObject, 0.2f);
            // Further contacts within the 0.2 seconds replay the blast but cannot cost a second
            // life.
            if (!isBombed)
            {
                isBombed = true;
                if (PlayerPrefs.GetInt("GameMode") == 1)
                {
                    GM.life--;
                }
            }

        }





    }
}
