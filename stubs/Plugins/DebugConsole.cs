// Stands in for the DebugConsole plug-in (an on-screen log): the lines go to the console.
using System;
using UnityEngine;

public static class DebugConsole
{
    public static bool IsOpen { get; set; }

    public static void Log(string message)
    {
        Console.WriteLine(message);
    }

    public static void Log(string message, Color color)
    {
        Console.WriteLine(message);
    }

    public static void LogError(string message)
    {
        Console.Error.WriteLine(message);
    }
}
