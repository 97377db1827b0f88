/*
 * Runs the built tool as a separate process with missing or bad arguments and checks that it
 * prints its header, the matching message and the usage text, exits with code 1 and stops before
 * querying any MFP.
 */
namespace BrowserLauncher.Tests;

public class ArgumentTests
{
    [Fact]
    public void StartsWithHeaderAndUsage()
    {
        var (output, _) = BrowserLauncher.Run();

        Assert.StartsWith("Browser Launcher Registration Tool", output);
        Assert.Contains("MFP Address argument missing", output);
        Assert.Contains("USAGE:", output);
        Assert.Contains("Abnormal exit: Argument Error", output);
    }

    /// <summary>
    /// Each row gives the expected message first, then the arguments; the name in the second row
    /// has 24 characters, over the 16 allowed, and the last row's -x is an unknown option.
    /// </summary>
    [Theory]
    [InlineData("Argument must be an IP address", "-r", "-shttp://srv", "-amfp.local")]
    [InlineData("Argument can not be longer than 16 characters", "-r", "-shttp://srv", "-a127.0.0.1", "-nA name that is too long")]
    [InlineData("Unable to find file", "-r", "-shttp://srv", "-a127.0.0.1", "-i/no/such/icon.png")]
    [InlineData("MFP Address argument missing", "-d")]
    [InlineData("Register or Delete argument missing", "-a127.0.0.1")]
    [InlineData("Server argument Missing", "-r", "-a127.0.0.1")]
    [InlineData("Register and Delete arguments are mutually exclusive", "-r", "-d", "-shttp://srv", "-a127.0.0.1")]
    [InlineData("Argument Error: -x", "-r", "-shttp://srv", "-a127.0.0.1", "-x")]
    public void RejectsBadArgumentsWithUsage(string message, params string[] args)
    {
        var (output, exitCode) = BrowserLauncher.Run(args);

        Assert.Contains(message, output);
        Assert.Contains("USAGE:", output);
        Assert.Equal(1, exitCode);
        Assert.DoesNotContain("Attempting to query MFP", output);
    }
}
