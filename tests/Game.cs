using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the start, driven by its commands; the engine's log is dropped.</summary>
public class Game
{
    private readonly Session session;

    public Game(int seed = 1)
    {
        System.Console.SetError(TextWriter.Null);
        Random.InitState(seed);
        session = new Session();
    }

    public Game Play(params string[] commands)
    {
        foreach (var command in commands) Assert.DoesNotContain("error", session.Run(command));
        return this;
    }

    public static GameObject Shown(string name) => GameObject.Find(name);

    public static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
