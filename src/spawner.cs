/*
 * Drives the gameplay scene by spawning fruit, bombs, freeze and bonus objects from below the
 * screen on timed coroutines. It reads the static currentLevel, MyFruit and Huge, which must be
 * set before the scene loads, and copies the level's bud count into GM on Start. After two
 * seconds, several looping coroutines run side by side. They share the static spawnDel stagger and
 * the randomweed and whichway picks that Update rerolls every frame. Update also halts all
 * coroutines when GM.isButs is set or buds run out, and switches to Sativa bursts while GM.Sativa
 * holds. It spawns Huge once, three seconds after time or buds run out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class spawner : MonoBehaviour
{
	public static TheLevel currentLevel;
	public GameObject StormPS;

    public static bool PS6DEATH;
    public bool isProgressRunning;
    public static float spawnDel;
    private float PS6TIME;
    public static GameObject[] MyFruit;
    public static GameObject Huge;
    public bool hugecome;
    public int a,i;
    DateTime gameStart;
    public GameObject PS6NINJA;
    public int whichway;
    public int randomweed;
    public bool creatingSativa;
    

    public GameObject bombPrefab;
    public GameObject freezePrefab;
    public GameObject sativaPrefab;
    public GameObject doublePointsPrefab;
    
    
    

    public static bool greatWave;
    public bool gstart;
    
    private float timeToHugeBud;
    private bool HugeAppeared;
    
    private int PS6timer;

    public int whatsa;

    

    void Start()
	{
        HugeAppeared = false;

        GM.amountBudsForLevel = currentLevel.BudAmount;
        StartCoroutine(StartGame());
        hugecome = false;
	}

    IEnumerator StartGame()
    {
        // The first PS6 threshold is a whole number from 3 to 7 seconds.
        PS6timer = UnityEngine.Random.Range(3, 8);
        isProgressRunning = true;
        yield return new WaitForSeconds(2);
        startAllOurCoroutines();
    }

    void startAllOurCoroutines()
    {
        StartCoroutine(SpawnFruits());
        StartCoroutine(SpawnBombs());
        StartCoroutine(SpawnFreeze());
        StartCoroutine(SpawnSativa());
        StartCoroutine(SpawnDoublePoints());
        StartCoroutine(progress());

        isProgressRunning = true;

        creatingSativa = true;

        // The great wave starts only if the static flag is already set when the spawners launch,
        // including any relaunch from Update.
        if (greatWave == true)
        {
            StartCoroutine(GreatWave(MyFruit[randomweed]));
        }

    }

    private void Update()
    {
        

        // timeToHugeBud accumulates only after hugecome is set, and HugeAppeared limits the huge
        // prefab to a single spawn per scene.
        if (hugecome && HugeAppeared == false)
        {
            timeToHugeBud += Time.deltaTime;
            if (timeToHugeBud>3)
            {
                ActualSpawn(Huge);
                timeToHugeBud = 0f;

                HugeAppeared = true;

            }
        }

        // Rerolled every frame, so MyFruit needs at least six entries; each delayed spawn uses
        // whatever index is current when it fires.
        randomweed = UnityEngine.Random.Range(0, 6);

		// PS6TIME grows only on frames whose pick is tagged BUD6, so the threshold measures
		// accumulated time on those frames, not elapsed time.
		if (MyFruit[randomweed].tag == "BUD6" && GM.GM2Timer > 3f)
		{
			PS6TIME += Time.deltaTime;

			if (PS6TIME >= PS6timer && GM.amountBudsForLevel > 0)
			{
				PS6DEATH = true;
				PS6TIME = 0f;
                GameObject ninjaPS = Instantiate(PS6NINJA);
				Destroy(ninjaPS, 3);
				PS6timer = UnityEngine.Random.Range(3, 8);
			}
			else 
			{
				PS6DEATH = false;
			}
		}

        // ActualSpawn reads this to choose the left or right half of the screen.
        whichway = UnityEngine.Random.Range(0, 2);
        whatsa = a;



        // SpawnFruits clears isProgressRunning when it stops everything for Sativa, so the normal
        // spawners restart here once GM.Sativa ends.
        if (!isProgressRunning && GM.Sativa == false)
        {
            startAllOurCoroutines();
        }
        // Checked after the restart above, so coroutines started this frame are stopped too while
        // either condition holds.
        if(GM.isButs || GM.amountBudsForLevel <= 0)
        {
            StopAllCoroutines();
        }


        // && binds before ||, so this sets hugecome when the timer reaches zero or the buds run
        // out, and only while it is still false.
        if(GM.GM2Timer <=0 && hugecome == false || hugecome == false && GM.amountBudsForLevel <= 0)
        {
			hugecome = true;
		}



        


        // creatingSativa stays false until the started coroutine has waited 0.3 seconds, so bursts
        // repeat about that often while GM.Sativa holds.
        if (GM.Sativa == true && creatingSativa == true)
        {
            StartCoroutine(Sativa());
            creatingSativa = false;
        }
    }

    void Awake()
    {
        timeToHugeBud = 0;
        gstart = false;
		spawnDel = 0;

    }

    IEnumerator Sativa()
    {
        yield return new WaitForSeconds(0.3f);
        creatingSativa = true;
        // The int overload excludes 4, so each burst throws 0 to 3 fruit from the side edges, each
        // destroyed after 5 seconds.
        a = UnityEngine.Random.Range(0, 4);
        for(int p = 0; p < a; p++)
        {
            whichway = UnityEngine.Random.Range(0, 2);
            if (whichway == 0)
            {
                GameObject t = Instantiate(MyFruit[randomweed], new Vector3(-9.5f, 2f, -.3f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(-90, -70)));
                Destroy(t, 5);
            }

            else
            {
                GameObject t = Instantiate(MyFruit[randomweed], new Vector3(9.5f, 2f, -.3f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(90, 70)));
                Destroy(t, 5);
            }
            if (i < 3)
            {
                i += 1;
            }
            else
            {
                i = 0;
            }
        }
        
    }

    private IEnumerator SpawnFruits()
    {
		while (true)
		{
            // StopAllCoroutines also ends this coroutine, so it never resumes after its next
            // yield; Update relaunches the spawners later.
            if (GM.Sativa == true)
            {
                isProgressRunning = false;
                StopAllCoroutines();
                StartCoroutine(Sativa());
            }

            else
            {

				spawnDel = 0f;

                
				// The int overload excludes the upper bound, so a runs from 1 to AMax - 1; a
				// chanceFor3 roll of 28 or 29 (2 in 30) instead draws 0 to 9.
				a = UnityEngine.Random.Range(1, currentLevel.AMax);

                int chanceFor3 = UnityEngine.Random.Range(0, 30);
                if (chanceFor3 > 27)
                {
                    a = UnityEngine.Random.Range(0, 10);
                }


                // StartCoroutine runs del up to its first yield at once, so each fruit waits the
                // spawnDel current at that moment: 0, 0.35, 0.70 seconds and so on.
                for (int j = 0; j < a; j++,spawnDel+=.35f)
                {
                    StartCoroutine(del());
                    



                    if (i < 3)
                    {
                        i += 1;
                    }
                    else
                    {
                        i = 0;
                    }

                }

			}


			// Float range taken from the level, e.g. 4 to 5 seconds at lvlP 0.
			float delay = UnityEngine.Random.Range(currentLevel.MinDelay, currentLevel.MaxDelay);
			yield return new WaitForSeconds(delay);


		}
    }

	private IEnumerator del()
	{
		yield return new WaitForSeconds(spawnDel);
		ActualSpawn(MyFruit[randomweed]);
	}






	public IEnumerator progress()
    {
        isProgressRunning = true;

        int acount = 0;

        while (true)
        {
            yield return new WaitForSeconds(currentLevel.GameProgress);

            // AMax grows on the first tick and every second tick after it, while the fruit delays
            // shrink only while above 0.5 and 4 seconds.
            if (acount % 2 == 0)
            {
                currentLevel.AMax += 1;
            }
            acount++;
            


            if (currentLevel.MinDelay > 0.5f)
            {
                currentLevel.MinDelay -= currentLevel.DelayGrowth;
            }
            if (currentLevel.MaxDelay > 4f)
            {
                currentLevel.MaxDelay -= currentLevel.DelayGrowth;
            }
            currentLevel.MinbDelay -= currentLevel.BombGrowth;
            currentLevel.MaxbDelay -= currentLevel.BombGrowth;

            
        }


    }

    private IEnumerator SpawnBombs()
    {
        while (true)
        {
            // Both bounds come from the level, e.g. 5 to 7 seconds at lvlP 0.
            float delay = UnityEngine.Random.Range(currentLevel.MinbDelay, currentLevel.MaxbDelay);
            yield return new WaitForSeconds(delay);
            ActualSpawn(bombPrefab);
        }
    }


    


    private IEnumerator SpawnFreeze()
    {
        while (true)
        {
            // Int overload: a whole number of seconds from 15 to 49.
            float delay = UnityEngine.Random.Range(15, 50);
            yield return new WaitForSeconds(delay);
            ActualSpawn(freezePrefab);

			// Four fruit follow the freeze at 0.6-second steps added to the shared spawnDel, which
			// SpawnFruits may have left nonzero; the value is reset to 0 afterwards.
			for (int j = 0; j < 4; j++, spawnDel += .6f)
			{
				StartCoroutine(del());




				if (i < 3)
				{
					i += 1;
				}
				else
				{
					i = 0;
				}

			}

			spawnDel = 0f;

		}
    }

    private IEnumerator SpawnSativa()
    {
        // The mode is rechecked after each spawn; outside mode 2 the loop body never runs.
        while (PlayerPrefs.GetInt("GameMode") == 2)
        {
            float delay = UnityEngine.Random.Range(15, 50);
            yield return new WaitForSeconds(delay);
            ActualSpawn(sativaPrefab);
        }
    }

    private IEnumerator SpawnDoublePoints()
    {
        while (PlayerPrefs.GetInt("GameMode") == 2)
        {
            float delay = UnityEngine.Random.Range(15, 40);
            yield return new WaitForSeconds(delay);
            ActualSpawn(doublePointsPrefab);
        }
    }








    /// <summary>
    /// Objects start at y = -6.32 on the half chosen by whichway, with a small random z rotation,
    /// and are destroyed after 9 seconds.
    /// </summary>
    private void ActualSpawn(GameObject SpawnableObject)
    {
        if (whichway == 0)
        {
            GameObject g2 = Instantiate(SpawnableObject, new Vector3(UnityEngine.Random.Range(-7.5f, 0f), -6.32f, 0f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, -15)));
            Destroy(g2, 9f);
            
        }

        else
        {
            GameObject g2 = Instantiate(SpawnableObject, new Vector3(UnityEngine.Random.Range(0, 7.5f), -6.32f, 0f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(15, 0)));
            Destroy(g2, 9f);
            
        }
    }

    private IEnumerator GreatWave(GameObject SpawnableObject)
    {
        while (true)
        {
            GameObject stormPSC = Instantiate(StormPS);
            Destroy(stormPSC, 5);

            // Range(5, 11) gives 5 to 10 and the loop includes both ends, so each wave spawns 6 to
            // 11 copies of the prefab fixed at launch; this coroutine does not destroy them.
            int randomAmount = UnityEngine.Random.Range(5, 11);
            for (int j = 0; j <= randomAmount; j++)
            {
                Instantiate(SpawnableObject, new Vector3(UnityEngine.Random.Range(-7.5f, 7.5f), -6.32f, 0f), Quaternion.Euler(0, 0, 0));
            }
            // Waves repeat every 10 to 29 whole seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(10, 30));
        }
    }
}
