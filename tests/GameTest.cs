using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch: no scene, no saved prefs, the scripts' statics at their
/// defaults, and the scenes built by example/ as the game runs them.
/// </summary>
public abstract class GameTest
{
    protected const float Step = Player.Step;

    protected GameTest()
    {
        Engine.Reset();
        foreach (Type type in typeof(GM).Assembly.GetTypes())
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsInitOnly && !f.IsLiteral && !type.IsGenericTypeDefinition)
                {
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
            }
        }
        Screen.width = 1920;
        Screen.height = 1080;
        UnityEngine.Random.InitState(3);
        Scenes.Install();
    }

    protected static GameObject Obj(string name)
    {
        return Scenes.Find(name);
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<TMP_Text>().text;
    }

    protected static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame(Step);
    }

    protected static void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    protected static void Click(string name)
    {
        Player.ClickAt(Obj(name).transform.position);
    }

    /// <summary>A player past the tutorial clicks the level on the map (or "Timed").</summary>
    protected static void StartRound(string level, int power = 0)
    {
        PlayerPrefs.SetInt("Progress", 7);
        if (!PlayerPrefs.HasKey("Stage"))
        {
            PlayerPrefs.SetInt("Stage", 1);
        }
        if (!PlayerPrefs.HasKey("lvlO"))
        {
            PlayerPrefs.SetInt("lvlO", 12);
        }
        PlayerPrefs.SetInt("myPower", power);
        Load("farm");
        Click(level);
        Engine.Frame(Step);
        Assert.Equal("main", Player.Scene);
    }

    /// <summary>A round in which the spawner has stopped, for items placed by hand.</summary>
    protected static void QuietRound(int power = 0, string level = "1")
    {
        StartRound(level, power);
        GM.isButs = true;
        Engine.Frame(Step);
    }

    static readonly FieldInfo physicsSteps = typeof(Physics).GetField("steps", BindingFlags.Static | BindingFlags.NonPublic);

    /// <summary>
    /// Clicks as a player at 250 frames a second does: the press frame falls between two physics
    /// steps, so no FixedUpdate runs in it.
    /// </summary>
    protected static void ClickBetweenSteps(Vector3 world)
    {
        int steps = (int)physicsSteps.GetValue(null);
        while ((int)physicsSteps.GetValue(null) == steps)
        {
            Engine.Frame(0.004f);
        }
        Player.HoldAt(world);
        Engine.Frame(0.004f);
        Player.Release();
        Engine.Frame(0.004f);
    }

    protected static spawner Spawner { get { return UnityEngine.Object.FindObjectOfType<spawner>(); } }

    protected static GameObject Spawn(GameObject prefab, float x, float y)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        Engine.Frame(Step);
        return go;
    }

    /// <summary>Swipes the held blade onto the object, as the player does.</summary>
    protected static void Cut(GameObject go)
    {
        Player.HoldAt(go.transform.position);
        Engine.Frame(Step);
        Engine.Frame(Step);
        Player.Release();
        Engine.Frame(Step);
    }
}
