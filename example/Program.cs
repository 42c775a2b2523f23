using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scene with the Unity stand-in, then plays it from the commands typed on
/// standard input, one a line, until quit or the end of the input.
/// Usage: dotnet run --project example [-- SEED]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int seed = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : Environment.TickCount;
        UnityEngine.Random.InitState(seed);
        SceneRunner.Load(Scene.Build);
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Execute(line, Console.Out))
        {
        }
    }
}
