using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game in its own save folder, driven by typed lines as the start command
/// drives it.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly string Save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public Play(bool boot = true)
    {
        Directory.CreateDirectory(Save);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Save);
        Engine.Output = null;
        if (boot) Boot();
    }
    public void Boot() { UnityPlayer.Boot(); }

    /// <summary>Runs the lines in order and answers what they printed.</summary>
    public string Run(params string[] lines) { return string.Concat(lines.Select(UnityPlayer.Run)); }

    public static GameObject Find(string path) { return GameObject.Find(path); }
    public static string Text(string path) { return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text; }
    public static Data Save0 { get { return UiManager._Instance.playerdata; } }
    public string Accounts { get { return File.ReadAllText(Path.Combine(Save, "Accout.txt")); } }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(Save, true); } catch (IOException) { }
    }
}
