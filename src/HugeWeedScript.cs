/*
 * Drives a large bud that is thrown upward and can be sliced again and again. Each blade touch
 * adds one to its floating label, shrinks it by 3% and drops a small piece. From the first touch
 * on, it is pinned in place with gravity off while the camera zooms in on it. Three seconds after
 * Start, the camera is reset and the bud bursts into sliced pieces and particles. If it falls
 * below y -10, it sets GM.endgame and disappears instead.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HugeWeedScript : MonoBehaviour
{
    public Camera mainCamera;
    public Canvas cnvas;
    public TextMeshProUGUI hugeBudTMP;
    public int hugeButzPoints;
    public bool firsthit;
    public float timeToDestroy;
    public GameObject fruitSlicedPrefab2;
    public float startForce2;
    float z, x, y;
    Rigidbody2D rb;
    TextMeshProUGUI hugeBudLabel;
    public Vector3 hugestay;
    public GameObject hugeWeedPS, hugeWeedTouchedPS, littleWeed;

    void Start()
    {
        mainCamera = Camera.main;
        timeToDestroy = 3f;
        firsthit = false;
        // With integer arguments Random.Range excludes the maximum, so the force is 13 and each
        // spin axis gets -150 to 149 degrees per second.
        startForce2 = Random.Range(13, 14);
        x = Random.Range(-150, 150);
        y = Random.Range(-150, 150);
        z = Random.Range(-150, 150);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce2, ForceMode2D.Impulse);
    }

    void Update()
    {
        timeToDestroy -= Time.deltaTime;
        if (firsthit == true)
        {
            rb.transform.position = hugestay;
            rb.gravityScale = 0;
        }
        if (transform.position.y < -10)
        {
            GM.endgame = true;

            Destroy(gameObject);
        }
        // The camera follows the bud only while it is above y -3.
        if (transform.position.y > -3)
        {
            mainCamera.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, mainCamera.transform.position.z);
        }
        transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
        if (firsthit == true)
        {
            hugeBudLabel.text = "+" + hugeButzPoints;
            // The zoom narrows by 0.01 per frame until the size reaches 4.
            if (mainCamera.orthographicSize > 4)
            {
                mainCamera.orthographicSize = mainCamera.orthographicSize - 0.01f;
            }
        }
        // The camera is restored to (0,0,-10) at size 5 just before the bud is destroyed.
        if (timeToDestroy < 0.2f)
        {
            mainCamera.transform.position = new Vector3(0, 0, -10);
            mainCamera.orthographicSize = 5;
        }
        if (timeToDestroy < 0)
        {

            Quaternion rotation = Quaternion.identity;

            GameObject slicedBud = Instantiate(fruitSlicedPrefab2, transform.position, rotation);
            GameObject weedps = Instantiate(hugeWeedPS, transform.position, rotation);
            Destroy(weedps, 2);
            Destroy(slicedBud, 5);

            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Blade")
        {
            // The label is created on the first touch only, at the blade position, and lasts 4 s;
            // later touches update its text through Update.
            if (firsthit == false)
            {
                hugeBudLabel = Instantiate(hugeBudTMP);
                hugeBudLabel.transform.SetParent(FindObjectOfType<Canvas>().transform, false);
                hugeBudLabel.rectTransform.position = new Vector2(Blade.mouseplace.x, Blade.mouseplace.y);
                Destroy(hugeBudLabel.gameObject, 4f);
            }

            GM.hitinghugebutz = true;
            firsthit = true;
            hugestay = transform.position;
            GM.startedCombo = true;
            hugeButzPoints += 1;

            Quaternion rotation = Quaternion.identity;

            Instantiate(littleWeed, transform.position, rotation);

            GameObject weedps = Instantiate(hugeWeedTouchedPS, transform.position, rotation);
            Destroy(weedps, 1);
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 0.97f, gameObject.transform.localScale.y * 0.97f, gameObject.transform.localScale.z * 0.97f);
        }
    }
}
