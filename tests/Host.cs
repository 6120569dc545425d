using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Runs the example host as a player does: typed commands in, the printed screen out. A new
/// Host on the same prefs file is a restart.
/// </summary>
sealed class Host : IDisposable
{
    readonly Process process;
    public readonly string Prefs;

    public Host(string prefs = null, int seed = 1)
    {
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        info.ArgumentList.Add(Prefs);
        info.ArgumentList.Add(seed.ToString());
        process = Process.Start(info);
    }

    public void Do(params string[] commands)
    {
        foreach (string c in commands) process.StandardInput.WriteLine(c);
    }

    /// <summary>
    /// What was printed since the last read, up to the end of the screen that "show" prints.
    /// </summary>
    public string Show()
    {
        Do("show");
        var text = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != "") text.AppendLine(line);
        Assert.DoesNotContain("exception:", text.ToString());
        return text.ToString();
    }

    /// <summary>
    /// Saves and ends the game, as quitting does.
    /// </summary>
    public string Quit()
    {
        Do("quit");
        string rest = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return rest;
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
    }

    /// <summary>
    /// The text shown by the first active object of that name, or null.
    /// </summary>
    public static string Value(string screen, string name)
    {
        Match m = Regex.Match(screen, "(^|/)" + Regex.Escape(name) + " = (.*)$", RegexOptions.Multiline);
        return m.Success ? m.Groups[2].Value.TrimEnd('\r') : null;
    }

    public static int Count(string screen, string line)
    {
        return Regex.Matches(screen, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
    }
}
