/*
 * Checks that each logger in the SDK writes its lines to the expected file in its own folder. The
 * cases cover a manager's call log, loggers assigned to an AppRequest, rollover between two files,
 * a folder shared after one logger is disposed, per-address dated files, message bodies, and
 * writes that cannot be made. The writers run on their own threads, so most file checks go through
 * AssertWrites, which polls instead of reading once. Each test makes fresh temp folders and uses
 * its own loopback address, so a line from one test cannot satisfy another test's check.
 */
using System.Diagnostics;
using DRADEVIO.OpenAPISDK.BaseLayer.AppRequest;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS;
using SdkLogger = DRADEVIO.OpenAPISDK.CommonLibrary.Logging.Logger;
using MFPLogInfo = DRADEVIO.OpenAPISDK.CommonLibrary.Logging.MFPLogInfo;

namespace BrowserLauncher.Tests;

public class LoggingTests
{
    // The loggers write on threads of their own: waits until the file holds the text
    static void AssertWrites(string path, string text)
    {
        // Polls up to 100 times at 50 ms each, about five seconds, and stops as soon as the file
        // exists and contains the text, because the writer thread may not have created the file
        // yet.
        for (int i = 0; i < 100 && !(File.Exists(path) && File.ReadAllText(path).Contains(text)); i++) Thread.Sleep(50);
        // After the wait, a missing file is read as empty, so the assertion fails naming the
        // expected text instead of throwing a file-not-found exception.
        Assert.Contains(text, File.Exists(path) ? File.ReadAllText(path) : "");
    }

    [Fact]
    public void MainControlManagersWriteTheirCallsToOpenAPISDK1LogInTheirOutputFolders()
    {
        // Two addresses, each with its own manager and folder, show that a manager logs into the
        // folder from its own setting and stamps its own address on each line.
        foreach (string address in new[] { "127.0.0.60", "127.0.0.61" })
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            var manager = new MainControlManager(address);
            // The log setting must be in place before the call, so that the call's entry line
            // lands in this folder.
            manager.InitCommonLibrarySetting(new CommonLibrarySetting { LogInfo = new LogInfo { OutputFolder = folder, OutputType = 8, MaxSize = 1 } });
            AppResExtLogin output = null;

            // The null request makes the call throw, but the check below relies on the call having
            // logged its entry line before it failed.
            Assert.Throws<SDKLibraryInvalidOperationException>(() => manager.AppReqExtLogin(null, ref output));

            AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), address + "\tCall AppReqExtLogin Method");
        }
    }

    [Fact]
    public void LoggersHandedToAnSdkClassWriteTheirFiles()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var request = new AppRequest("127.0.0.62", 80, false, null, null, null);

        // The two loggers are assigned in turn, and each property set logs through the logger
        // current at that moment: Timeout goes to the per-address dated file, and UseSSL goes to
        // the SDK log.
        request.Log = new LoggingToFile { BaseFolder = folder, level = LoggingAbstract.Level.Debug };
        request.Timeout = 1000;
        request.Log = new Logger(Path.Combine(folder, "sdk"), 7);
        request.UseSSL = true;

        // LoggingToFile writes under BaseFolder, then a folder named for the address, then a file
        // named for today's date.
        AssertWrites(Path.Combine(folder, "127.0.0.62", DateTime.Now.ToString("yyyyMMdd") + ".log"), "AppRequest.Timeout set [1000]");
        AssertWrites(Path.Combine(folder, "sdk", "OpenAPISDK1.log"), "127.0.0.62\tAppRequest.useSSL set [True]");
    }

    [Fact]
    public void LoggersOfTwoFoldersWriteEachInItsOwn()
    {
        foreach (string comment in new[] { "first folder", "second folder" })
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // A new folder for each logger: the second check would fail if a later logger wrote
            // into the first folder.
            new Logger(folder, 7).Debug("127.0.0.63", comment);
            AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), "127.0.0.63\t" + comment);
        }
    }

    [Fact]
    public void LoggerStartedWithAFullFirstFileKeepsTheSecondWhenItFillsToo()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // One byte past 1 MiB makes the first file already full when the logger starts.
        File.WriteAllBytes(Path.Combine(folder, "OpenAPISDK1.log"), new byte[1024 * 1024 + 1]);
        var logger = new Logger(folder, 7, 1);

        // "kept" has to go to the second file because the first is full; the 1 MiB line then fills
        // the second file, and the last line goes back to OpenAPISDK1.log.
        logger.Debug("127.0.0.64", "kept");
        logger.Debug("127.0.0.64", new string('x', 1024 * 1024));
        logger.Debug("127.0.0.64", "after the second file filled");

        AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), "after the second file filled");
        // Read once without polling, because the poll above has already seen a line that was
        // written after "kept".
        Assert.Contains("127.0.0.64\tkept", File.ReadAllText(Path.Combine(folder, "OpenAPISDK2.log")));
    }

    [Fact]
    public void SdkLoggersOfOneFolderWriteOnWhenOneIsDisposed()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // Two loggers on one folder: disposing one must not close the writer the other still uses.
        var disposed = new SdkLogger(folder, 7);
        var logger = new SdkLogger(folder, 7);

        disposed.Dispose();
        logger.Debug("127.0.0.65", "after the other's dispose");

        AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), "127.0.0.65\tafter the other's dispose");
    }

    [Fact]
    public void SdkLoggerReturnsFromAnErrorItCannotWrite()
    {
        // a logger made without a writer (no log), then raised to Error: its write throws
        var logger = new SdkLogger(Directory.CreateTempSubdirectory().FullName, 1) { level = LoggingAbstract.Level.Error };

        // No assertion is needed, since the test passes as long as Error returns without an
        // exception escaping.
        logger.Error("127.0.0.66", "no writer");
    }

    [Fact]
    public void MfpLogInfoOfACallerWithoutADescriptionWritesItsAssemblyLine()
    {
        // this test assembly has a title but no description attribute
        foreach (int outputType in new[] { 0, 8 })
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // Built once for each output type, 0 and 8; the constructor alone must log the caller
            // assembly's version, its title and its empty description.
            new MFPLogInfo(new object(), "BrowserLauncher.Tests", "127.0.0.71", outputType, folder, 1);
            AssertWrites(Path.Combine(folder, "OpenAPISDK1.log"), "127.0.0.71\tAssemblyVersion=1.0.0.0,AssemblyTitle=BrowserLauncher.Tests,AssemblyDescription=");
        }
    }

    [Fact]
    public void LoggingToFileWritesOnPastALineItCannotWrite()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "127.0.0.67"), "");   // a file where this address's folder would go
        var log = new LoggingToFile { BaseFolder = folder, level = LoggingAbstract.Level.Error };

        log.Error("127.0.0.67", "not written");
        log.Error("127.0.0.68", "written");

        AssertWrites(Path.Combine(folder, "127.0.0.68", DateTime.Now.ToString("yyyyMMdd") + ".log"), "written");
    }

    [Fact]
    public void LoggingToFileKeepsTheBodiesOfMessagesLoggedWithinOneFileNameTick()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var log = new LoggingToFile { BaseFolder = folder };

        // Ten messages logged back to back, so several of them share a timestamp in their file
        // names.
        for (int i = 0; i < 10; i++) log.OpenAPIMessage("127.0.0.70", "AppRes receive", "GetAppListResponse", null, "body " + i);

        string[] bodies = Directory.GetFiles(Path.Combine(folder, "127.0.0.70", "msg"), "*_body.xml").Select(File.ReadAllText).ToArray();
        // Exactly ten files means no body overwrote another, even when two names fell in the same
        // tick.
        Assert.Equal(10, bodies.Length);
        for (int i = 0; i < 10; i++) Assert.Contains("body " + i, bodies);
    }

    [Fact]
    public void SdkWritersTryALineTheyCannotWriteOnce()
    {
        // The same check runs for Logger and for SdkLogger, each against a folder it cannot
        // create.
        foreach (Func<string, LoggingAbstract> create in new Func<string, LoggingAbstract>[] { f => new Logger(f, 7), f => new SdkLogger(f, 7) })
        {
            // GetTempFileName creates a file, so a folder beneath it can never be made.
            string folder = Path.Combine(Path.GetTempFileName(), "sdk");   // under a file: cannot be made
            var failures = new TraceCounter(folder);
            Trace.Listeners.Add(failures);
            try
            {
                create(folder).Debug("127.0.0.69", "not written");
                // Waits for the first failure trace, then 200 ms more so that any retry would be
                // counted too; exactly one trace means the line is tried once and then dropped.
                for (int i = 0; i < 100 && failures.Count == 0; i++) Thread.Sleep(50);
                Thread.Sleep(200);
                Assert.Equal(1, failures.Count);
            }
            finally
            {
                // Removed in finally, so a failed assertion leaves no listener behind to count
                // traces from other tests.
                Trace.Listeners.Remove(failures);
            }
        }
    }

    // Counts the trace lines that name a path: the writers trace each failed write
    sealed class TraceCounter(string path) : TraceListener
    {
        /// <summary>
        /// Incremented with Interlocked because the writer's thread calls WriteLine while the test
        /// thread reads the count.
        /// </summary>
        public int Count;
        /// <summary>
        /// Only whole lines are counted, so partial writes are ignored.
        /// </summary>
        public override void Write(string message) { }
        public override void WriteLine(string message) { if (message.Contains(path)) Interlocked.Increment(ref Count); }
    }
}
