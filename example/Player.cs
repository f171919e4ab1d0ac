using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>What a player does with the mouse, and frames until something happens.</summary>
public static class Player
{
    public const float Step = 1f / 60;

    public static Vector3 ScreenPoint(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    public static void HoldAt(Vector3 world)
    {
        Input.mousePosition = ScreenPoint(world);
        Input.mouseHeld = true;
    }

    public static void Release()
    {
        Input.mouseHeld = false;
    }

    /// <summary>
    /// Presses and releases the left button at a world point, a frame each; the press frame is
    /// one physics step long.
    /// </summary>
    public static void ClickAt(Vector3 world)
    {
        HoldAt(world);
        Engine.Frame(Time.fixedDeltaTime / Time.timeScale);
        Release();
        Engine.Frame(Step);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>Runs frames until the condition holds; throws after the given seconds.</summary>
    public static void RunUntil(Func<bool> condition, float seconds, string what)
    {
        for (float t = 0; !condition(); t += Step)
        {
            if (t > seconds)
            {
                throw new TimeoutException("no " + what + " after " + seconds + " s");
            }
            Engine.Frame(Step);
        }
    }
}
