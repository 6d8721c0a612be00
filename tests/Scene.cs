using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in has static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives one screen of the example host and gives back the lines that events write, without their
/// times.
/// </summary>
static class Scene
{
    static StringWriter output;

    public static void Start(string screen, int width = 1920, int height = 1080)
    {
        Screen.width = width;
        Screen.height = height;
        output = new StringWriter();
        Console.SetOut(output);
        Host.Build(screen);
    }

    public static List<string> Feed(params string[] events)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in events)
        {
            Host.Handle(line);
        }
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(l.IndexOf("] ") + 2)).ToList();
    }

    public static Vector3 Position(string name) => GameObject.Find(name).transform.position;
}
