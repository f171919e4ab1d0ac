using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// The host's part for the package scripts that no scene of the game holds, run once each: a wheel
/// with ExampleWheelController, TMPro's Benchmark03, and the post-processing MaterialFactory.
/// </summary>
public static class Parts
{
    public static int Play()
    {
        Wheel();
        Labels(0, 4, null);
        Labels(1, 3, new Font());
        Materials();
        return 0;
    }

    /// <summary>A wheel as a scene would hold it: a Rigidbody, the controller and its renderer.</summary>
    public static ExampleWheelController MakeWheel()
    {
        GameObject wheel = new GameObject("Wheel");
        wheel.AddComponent<Rigidbody>().useGravity = false;
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 50;
        controller.motionVectorRenderer = wheel.AddComponent<MeshRenderer>();
        return controller;
    }

    // The player holds the up arrow, then the down arrow.
    static void Wheel()
    {
        ExampleWheelController controller = MakeWheel();
        int motion = Shader.PropertyToID("_MotionAmount");
        foreach ((KeyCode key, int quarters) in new[] { (KeyCode.UpArrow, 4), (KeyCode.DownArrow, 8) })
        {
            Input.keysHeld.Add(key);
            for (int i = 1; i <= quarters; i++)
            {
                Engine.Run(0.25f);
                Console.WriteLine(key + " held " + i * 0.25f + " s: _MotionAmount " + controller.motionVectorRenderer.material.GetFloat(motion));
            }
            Input.keysHeld.Remove(key);
        }
    }

    static void Labels(int spawnType, int npcs, Font font)
    {
        TMPro.Examples.Benchmark03 bench = new GameObject("Benchmark03").AddComponent<TMPro.Examples.Benchmark03>();
        bench.SpawnType = spawnType;
        bench.NumberOfNPC = npcs;
        bench.TheFont = font;
        Engine.Frame(1f / 60);
        int pro = UnityEngine.Object.FindObjectsOfType<TextMeshPro>().Count(l => l.text == "@");
        int mesh = UnityEngine.Object.FindObjectsOfType<TextMesh>().Count(l => l.text == "@");
        Console.WriteLine("Benchmark03 SpawnType " + spawnType + ", NumberOfNPC " + npcs + ": the scene has " + pro + " TextMeshPro and " + mesh + " TextMesh \"@\" labels");
    }

    static void Materials()
    {
        // The post-processing effects' shaders, known as the project's shaders would be.
        foreach (string effect in new[] { "Bloom", "Uber Shader", "Depth Of Field", "Motion Blur" })
        {
            Shader.Add("Hidden/Post FX/" + effect);
        }
        MaterialFactory factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Material uber = factory.Get("Hidden/Post FX/Uber Shader");
        Console.WriteLine("MaterialFactory: " + bloom.name + ", " + uber.name);
        Console.WriteLine("A second Get of Bloom gives the same material: " + ReferenceEquals(bloom, factory.Get("Hidden/Post FX/Bloom")));
        try
        {
            factory.Get("Hidden/Post FX/Missing");
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
        }
        factory.Dispose();
        Console.WriteLine("After Dispose the materials are destroyed: " + (bloom == null && uber == null));
    }
}
