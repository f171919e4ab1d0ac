/*
 * Checks stand-alone components without loading a scene: the arrow-key wheel that writes its
 * clamped spin into a material, a benchmark spawner that builds TextMeshPro or TextMesh labels,
 * and the material factory that caches one material per shader name until it is disposed.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void Job31_ArrowKeysSpinTheWheelAndItsClampedMotionGoesToTheMaterial()
    {
        ExampleWheelController controller = Parts.MakeWheel();
        GameObject wheel = controller.gameObject;
        int motion = Shader.PropertyToID("_MotionAmount");
        Input.keysHeld.Add(KeyCode.UpArrow);
        Engine.Run(0.2f);
        float amount = controller.motionVectorRenderer.material.GetFloat(motion);
        Assert.InRange(amount, 0.05f, 0.12f);
        // The material value is minus the wheel's x angular velocity divided by 100, checked to
        // two decimal places.
        Assert.Equal(-wheel.GetComponent<Rigidbody>().angularVelocity.x / 100, amount, 2);
        Engine.Run(1);
        // After another second the value is held at 0.25, and holding Down drives it to -0.25, so
        // it is clamped to ±0.25.
        Assert.Equal(0.25f, controller.motionVectorRenderer.material.GetFloat(motion));
        Input.keysHeld.Clear();
        Input.keysHeld.Add(KeyCode.DownArrow);
        Engine.Run(3);
        Assert.Equal(-0.25f, controller.motionVectorRenderer.material.GetFloat(motion));
    }

    [Fact]
    public void Job32_Benchmark03MakesTextMeshProOrTextMeshLabels()
    {
        TMPro.Examples.Benchmark03 bench = new GameObject("Bench").AddComponent<TMPro.Examples.Benchmark03>();
        bench.NumberOfNPC = 3;
        Engine.Frame(Step);
        TextMeshPro[] labels = UnityEngine.Object.FindObjectsOfType<TextMeshPro>();
        Assert.Equal(3, labels.Length);
        Assert.All(labels, l => Assert.True(l.text == "@" && l.fontSize == 96 && l.alignment == TextAlignmentOptions.Center));
        Font font = new Font();
        TMPro.Examples.Benchmark03 legacy = new GameObject("Legacy").AddComponent<TMPro.Examples.Benchmark03>();
        // SpawnType 1 switches to legacy TextMesh labels, which use the given font and its
        // material.
        legacy.SpawnType = 1;
        legacy.NumberOfNPC = 2;
        legacy.TheFont = font;
        Engine.Frame(Step);
        TextMesh[] meshes = UnityEngine.Object.FindObjectsOfType<TextMesh>();
        Assert.Equal(2, meshes.Length);
        Assert.All(meshes, m => Assert.True(m.text == "@" && m.font == font && m.GetComponent<Renderer>().sharedMaterial == font.material && m.anchor == TextAnchor.MiddleCenter));
        // The second spawner adds no TextMeshPro objects, so the count from the first one stays at
        // 3.
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<TextMeshPro>().Length);
    }

    [Fact]
    public void Job33_MaterialFactoryCachesOneMaterialPerShaderUntilDisposed()
    {
        Shader.Add("Hidden/Post FX/Bloom");
        MaterialFactory factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        // An unknown shader name throws ArgumentException instead of returning null.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));
        factory.Dispose();
        // Dispose destroys the cached material, so Unity's equality reports it as null, and the
        // next Get builds a new one.
        Assert.True(bloom == null);
        Material again = factory.Get("Hidden/Post FX/Bloom");
        Assert.NotSame(bloom, again);
        Assert.True(again != null);
    }
}
