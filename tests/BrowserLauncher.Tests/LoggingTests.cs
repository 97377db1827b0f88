using DRADEVIO.OpenAPISDK.BaseLayer.AppRequest;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS;

namespace BrowserLauncher.Tests;

public class LoggingTests
{
    // The loggers write on threads of their own: waits until the file holds the text
    static void AssertWrites(string path, string text)
    {
        for (int i = 0; i < 100 && !(File.Exists(path) && File.ReadAllText(path).Contains(text)); i++) Thread.Sleep(50);
        Assert.Contains(text, File.Exists(path) ? File.ReadAllText(path) : "");
    }

    [Fact]
    public void MainControlManagersWriteTheirCallsToOpenAPISDK1LogInTheirOutputFolders()
    {
        foreach (string address in new[] { "127.0.0.60", "127.0.0.61" })
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            var manager = new MainControlManager(address);
            manager.InitCommonLibrarySetting(new CommonLibrarySetting { LogInfo = new LogInfo { OutputFolder = folder, OutputType = 8, MaxSize = 1 } });
            AppResExtLogin output = null;

            Assert.Throws<SDKLibraryInvalidOperationException>(() => manager.AppReqExtLogin(null, ref output));

            AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), address + "\tCall AppReqExtLogin Method");
        }
    }

    [Fact]
    public void LoggersHandedToAnSdkClassWriteTheirFiles()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var request = new AppRequest("127.0.0.62", 80, false, null, null, null);

        request.Log = new LoggingToFile { BaseFolder = folder, level = LoggingAbstract.Level.Debug };
        request.Timeout = 1000;
        request.Log = new Logger(Path.Combine(folder, "sdk"), 7);
        request.UseSSL = true;

        AssertWrites(Path.Combine(folder, "127.0.0.62", DateTime.Now.ToString("yyyyMMdd") + ".log"), "AppRequest.Timeout set [1000]");
        AssertWrites(Path.Combine(folder, "sdk", "OpenAPISDK1.log"), "127.0.0.62\tAppRequest.useSSL set [True]");
    }
}
