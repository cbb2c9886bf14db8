/*
 * Shared xUnit base. The constructor resets the player loop and the AppFacade singleton, captures
 * the console, loads the test scene, and runs one frame so GameLoader.Start registers mediators
 * and logs in. Dispose fails the test if "Exception:" was printed. State is static, so tests run
 * one at a time.
 */
using System;
using System.IO;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTest : IDisposable
{
    protected StringWriter output = new StringWriter();

    public GameTest()
    {
        start();
    }

    protected void start()
    {
        PlayerLoop.Reset();
        // Clears the private static field by reflection so getInstance makes a facade with no
        // mediators; the field must keep the name instance.
        typeof(AppFacade).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Console.SetOut(output);
        Application.LoadLevel("test");
        new GameObject("GameLoader").AddComponent<GameLoader>();
        tick();
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
        Assert.DoesNotContain("Exception:", output.ToString());
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
    }

    protected static void tick(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame();
    }

    protected static void click(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
    }

    protected static void send(string name, object body = null)
    {
        AppFacade.getInstance().SendNotification(name, body);
    }
}
