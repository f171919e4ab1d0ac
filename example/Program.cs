/*
 * Main drives the whole run from outside the game. Each wait is a Player.RunUntil loop whose
 * condition acts like the player's hand and also tests for the next scene or PlayerPrefs value.
 * Engine.Run fills the pauses in between. Scenes builds each scene as it loads, so Scenes.Find and
 * Scenes.Press can reach its objects by name.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads "Menu" and plays a first launch as a new player, with the mouse alone: Go to
/// work, the tutorial on the map, then level 1 until the end of the round and back to the map.
/// With "parts" it runs the package scripts instead (Parts).
/// </summary>
public static class Program
{
    /// <summary>
    /// Clicked to move the talk on or to leave the end of the level. It lies clear of every box
    /// collider the farm is built with, the nearest being TutorialBud at (0, 2.5) and the signs at
    /// y = -2 with x of -7 and 6.5.
    /// </summary>
    static readonly Vector3 Nowhere = new Vector3(0, -2.5f, 0);

    public static int Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "parts")
        {
            return Parts.Play();
        }
        // The same seed every run, so UnityEngine.Random gives the same sequence each time.
        UnityEngine.Random.InitState(7);
        Scenes.Install();
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("== scene " + scene.name);
        Engine.LoadScene("Menu");
        Engine.Run(0.5f);
        // The button's listener is the menu's GoToWorkAnimation. The clip of that name fires a
        // GoToWork event at its one-second end, so the farm can take more than a second to arrive.
        Scenes.Press("GoToWork");
        Player.RunUntil(() => Player.Scene == "farm", 5, "farm");
        PlayTutorial();
        Player.ClickAt(Scenes.Find("1").transform.position);
        Player.RunUntil(() => Player.Scene == "main", 1, "round");
        PlayRound();
        Engine.Run(3);
        Console.WriteLine("Face: " + Scenes.Find("FaceText").GetComponent<TextMeshProUGUI>().text);
        Player.ClickAt(Nowhere);
        Engine.Run(0.5f);
        Console.WriteLine("Money = " + PlayerPrefs.GetInt("Money") + ", lvlO = " + PlayerPrefs.GetInt("lvlO") + ", level 1 stars = " + PlayerPrefs.GetInt("lvl1"));
        return 0;
    }

    static void PlayTutorial()
    {
        // The condition both plays and tests: RunUntil calls it once per frame until Progress
        // reaches 7, and throws once 120 s have passed.
        Player.RunUntil(() =>
        {
            // Find can return the built TutorialBud even while it is inactive, so activeSelf is
            // checked as well.
            if (PlayerPrefs.GetInt("Progress") == 4 && Scenes.Find("TutorialBud") != null && Scenes.Find("TutorialBud").activeSelf)
            {
                Player.ClickAt(Scenes.Find("TutorialBud").transform.position);
            }
            else if (FaceScript.canContinue)
            {
                Console.WriteLine("Face: " + Scenes.Find("FaceText").GetComponent<TextMeshProUGUI>().text);
                Player.ClickAt(Nowhere);
            }
            return PlayerPrefs.GetInt("Progress") == 7;
        }, 120, "end of the tutorial");
    }

    static void PlayRound()
    {
        float report = 0;
        int frame = 0;
        Player.RunUntil(() =>
        {
            frame++;
            // Prints one status line per 5 s of game time, and only while main is still the active
            // scene.
            if (Time.time > report && Player.Scene == "main")
            {
                report = Time.time + 5;
                Console.WriteLine(Scenes.Find("LeftLabel").GetComponent<TextMeshProUGUI>().text + "  lives " + GM.life + "  points " + GM.points);
            }
            GameObject target = Target();
            // When a clone of the Continue prefab is in the scene, the four score labels and the
            // jar are printed. Then the button is let go and Continue is pressed.
            if (Scenes.Find("Continue(Clone)") != null)
            {
                foreach (string label in new[] { "ScoreLabel", "CombosLabel", "BestComboLabel", "FinalScoreLabel" })
                {
                    Console.WriteLine(Scenes.Find(label + "(Clone)").GetComponent<TextMeshProUGUI>().text);
                }
                Console.WriteLine("Jar: " + Scenes.Find("ScoreJar").GetComponent<TMP_Text>().text);
                Player.Release();
                Scenes.Press("Continue(Clone)");
            }
            else if (target == null || target.GetComponent<HugeWeedScript>() != null && frame % 8 < 4)
            {
                // On a huge bud the button is let go on frames where frame % 8 is 0 to 3 and held
                // on 4 to 7. For example, frame 9 releases and frame 13 holds, so a new press
                // starts every eight frames.
                Player.Release();
            }
            else
            {
                Player.HoldAt(target.transform.position);
            }
            return Player.Scene != "main";
        }, 400, "end of the round");
    }

    // The nearest bud or pickup on screen that no bomb is close to.
    static GameObject Target()
    {
        // Candidates must lie between y = -4.5 and 4.8 and be more than 1.5 from every bomb. Of
        // these, the one nearest the blade's last point wins, and null comes back when none is
        // left.
        Vector3 blade = Blade.mouseplace;
        Vector3[] bombs = UnityEngine.Object.FindObjectsOfType<bomb>().Select(b => b.transform.position).ToArray();
        return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
            .Where(m => m is Fruit || m is Freeze || m is Sativa || m is DoublePoints || m is HugeWeedScript)
            .Select(m => m.gameObject)
            .Where(g => g.transform.position.y > -4.5f && g.transform.position.y < 4.8f && bombs.All(b => Vector3.Distance(b, g.transform.position) > 1.5f))
            .OrderBy(g => Vector3.Distance(g.transform.position, blade))
            .FirstOrDefault();
    }
}
