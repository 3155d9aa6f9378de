using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host, as a player would, on typed commands; and keeps the one data folder that tests
/// calling the game's code in this process share.
/// </summary>
public static class HostRun
{
    /// <summary>
    /// The game's save paths are fixed when first used, so this process has one data folder.
    /// </summary>
    public static readonly string InProcessData = NewData();

    static HostRun()
    {
        Application.persistentDataPath = InProcessData;
    }

    /// <summary>
    /// The intro's length, then one second for the menu's buttons to come out.
    /// </summary>
    public const string ToMenu = "wait 14.6";

    public static string NewData()
    {
        string dir = Path.Combine(Path.GetTempPath(), "plane-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// A data folder whose player has done the tutorial, so the splash goes on to the menu.
    /// </summary>
    public static string PastTutorial(string dir = null)
    {
        dir = dir ?? NewData();
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), "FirstTime=1\n");
        return dir;
    }

    /// <summary>
    /// The lines that the screen command printed the last time in this output.
    /// </summary>
    public static string LastScreen(string output)
    {
        int at = output.LastIndexOf("> screen", StringComparison.Ordinal);
        Assert.True(at >= 0, "no screen in:\n" + output);
        int end = output.IndexOf("\n> ", at + 1, StringComparison.Ordinal);
        return end < 0 ? output.Substring(at) : output.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Empties the in-process data folder.
    /// </summary>
    public static string FreshInProcessData()
    {
        foreach (string file in Directory.GetFiles(InProcessData))
        {
            File.Delete(file);
        }
        return InProcessData;
    }

    public static string Run(string data, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet");
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(data);
        start.ArgumentList.Add("--seed");
        start.ArgumentList.Add("1");
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        using (Process host = Process.Start(start))
        {
            host.StandardInput.Write(string.Join("\n", commands.Concat(new[] { "quit" })) + "\n");
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(300000), "the host did not end");
            return output;
        }
    }

    /// <summary>
    /// The part of the output after the first line that holds marker.
    /// </summary>
    public static string After(string output, string marker)
    {
        int at = output.IndexOf(marker, StringComparison.Ordinal);
        Assert.True(at >= 0, "no \"" + marker + "\" in:\n" + output);
        return output.Substring(at);
    }
}
