/*
 * Starts BrowserLauncher.dll from the test output folder under dotnet and returns everything it
 * printed with its exit code.
 */
using System.Diagnostics;

namespace BrowserLauncher.Tests;

/// <summary>Starts the built BrowserLauncher program as a user does and collects what it prints.</summary>
static class BrowserLauncher
{
    public static (string Output, int ExitCode) Run(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BrowserLauncher.dll"));
        foreach (string arg in args) start.ArgumentList.Add(arg);
        using var process = Process.Start(start);
        // Standard error is read asynchronously while standard output is read to the end, so a
        // full pipe cannot stall the child; the error text is appended after the output, not
        // interleaved in time.
        var error = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (output + error.Result, process.ExitCode);
    }
}
