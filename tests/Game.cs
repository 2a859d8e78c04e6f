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

    /// <summary>From the start menu through the loading screen onto the board; the seed fixes board and rolls.</summary>
    public static Game Board(int seed) => new Game(seed).Play("click StartBtn", "click Go", "wait 2.1");

    public Game Play(params string[] commands)
    {
        foreach (var command in commands) Assert.DoesNotContain("error", session.Run(command));
        return this;
    }

    public static GameObject Shown(string name) => GameObject.Find(name);

    public static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Sprite(string name) => Script<SpriteRenderer>(name).sprite.name;

    /// <summary>Where square n of the serpentine path lies: rows of eight, odd rows right to left.</summary>
    public static void AssertOn(int square, Transform transform)
    {
        var column = square / 8 % 2 == 0 ? square % 8 : 7 - square % 8;
        Assert.Equal(-4.15f + column, transform.position.x, 3);
        Assert.Equal(4.15f - square / 8, transform.position.y, 3);
    }
}
