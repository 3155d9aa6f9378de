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

    public static string NewData()
    {
        string dir = Path.Combine(Path.GetTempPath(), "plane-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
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
