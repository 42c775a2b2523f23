using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game as the host starts it: the scene of example/ on a fresh PlayerPrefs file, random draws
/// from a seed, and the host's typed commands. A script error, which the stand-in logs as Unity
/// does, fails the test.
/// </summary>
public abstract class Game : IDisposable
{
    readonly TextWriter stdout = Console.Out;
    readonly TextWriter stderr = Console.Error;
    readonly StringWriter errors = new StringWriter();
    protected readonly StringWriter Output = new StringWriter();

    protected Game()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "tank-tests-" + Guid.NewGuid() + ".txt");
        Console.SetOut(Output);
        Console.SetError(errors);
        Do("move 0 0", "aim 0 0", "fire off");
        Load(1);
    }

    /// <summary>
    /// Loads the scene again, as the host does at its start.
    /// </summary>
    protected void Load(int seed)
    {
        UnityEngine.Random.InitState(seed);
        SceneRunner.Load(Scene.Build);
    }

    /// <summary>
    /// Runs host commands and returns what they printed.
    /// </summary>
    protected string Do(params string[] lines)
    {
        int start = Output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Commands.Execute(line, Output);
        }
        return Output.ToString().Substring(start);
    }

    /// <summary>
    /// Names the tank, presses Play and waits out the loading screen.
    /// </summary>
    protected void Play(string name = "")
    {
        Do("type " + name, "click StartPlay Play", "wait 2.1");
    }

    protected static GameObject Find(string name)
    {
        return SceneRunner.Objects.FirstOrDefault(o => o.name == name);
    }

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    protected static MainTank Tank => Player.GetComponent<MainTank>();

    protected static Enemy[] Enemies => GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<Enemy>()).ToArray();

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
        File.Delete(PlayerPrefs.FilePath);
        Assert.Equal("", errors.ToString());
    }
}
