using System.Text;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS;
using MfpStandIn;
using CFV = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using ConfirmNS = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS;
using ConfirmResNS = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS;

namespace BrowserLauncher.Tests;

/// <summary>Register (-r) and delete (-d) run as a user runs them, against the stand-in MFP.</summary>
public class RegisterDeleteTests
{
    static Mfp StartMfp(string address, Action<MfpSettings> configure = null)
    {
        var settings = new MfpSettings { Address = address, Log = null };
        configure?.Invoke(settings);
        var mfp = new Mfp(settings);
        mfp.Start();
        return mfp;
    }

    static readonly MfpApplication Launcher = new() { No = 7, ID = "LAUNCHER", Name = "Launcher", FunctionVersion = new("1", "0", "", "11") };

    [Fact]
    public void RegisterStoresLauncherWithUrlToolbarIconAndPanelButton()
    {
        using var mfp = StartMfp("127.0.0.21");
        string icon = Path.GetTempFileName();
        File.WriteAllBytes(icon, [0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 0, 255]);

        var (output, exitCode) = BrowserLauncher.Run("-r", "-smysrv.example/app", "-a127.0.0.21", "-i" + icon, "-tb");

        Assert.Contains("Normal exit: Success", output);
        Assert.Equal(0, exitCode);
        var app = mfp.FindApplication("Launcher");
        Assert.Equal("http://mysrv.example/app", app.Url);
        Assert.Equal("2", app.ToolBarType);
        Assert.Equal("2", app.StatusBarType);
        Assert.Equal(File.ReadAllBytes(icon), app.Icon.Data);
        Assert.Equal("Launcher", mfp.PanelButtonName);
        Assert.Empty(mfp.ActiveAuthKeys);
    }

    [Fact]
    public void DeleteRemovesTheNamedApplication()
    {
        using var mfp = StartMfp("127.0.0.22", s => { s.BuiltInApplications = [Launcher]; s.OpenApiUserName = "api"; s.OpenApiPassword = "p&ss<1>"; });

        var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.22", "-ouapi", "-opp&ss<1>");

        Assert.Contains("Attempting to delete Launcher...", output);
        Assert.Contains("Normal exit: Success", output);
        Assert.Equal(0, exitCode);
        Assert.Empty(mfp.Applications);
    }

    [Fact]
    public void ConfirmReturnsTheDevicesAnswer()
    {
        using var mfp = StartMfp("127.0.0.23", s => s.OpenApiPort = 50023);
        var mcm = new MainControlManager("127.0.0.23");
        mcm.InitDeviceCommunicationSetting(new DeviceCommunicationSetting
        {
            SendSetting = new SendSetting { Port = 50023, Timeout = 5000, OpenAPIVersion = new OpenAPIVersion { ProtocolVersion = new ProtocolVersion { Major = "101", Minor = "0" } } },
            FunctionVersionSetting = new FunctionVersionSetting { FunctionVersion = new CFV.FunctionVersion { ApplicationType = "6", Major = "2", Minor = "0", Special = "" } },
        });
        var request = new ConfirmNS.AppReqExtConfirm { Item = "1", FunctionVersion = new CFV.FunctionVersion { ApplicationType = "6", Major = "2", Minor = "0", Special = "" } };
        var response = new ConfirmResNS.AppResExtConfirm();

        var status = mcm.AppReqExtConfirm(request, ref response);

        Assert.Equal("1", status.TotalStatus);
        Assert.Equal("1", response.Item);
    }

    [Fact]
    public void SoapPartsBuildFromDefaultsAndAnEmptyBodyAndAnAttachmentComesOutOfItsFile()
    {
        var header = new OpenAPISoapHeader("AppReqExtLogin", null, 1, "api", "pass", 0, new FunctionVersion());
        header.MakeXmlHeader();
        Assert.Contains("<Version xmlns=\"\"><Major>0</Major><Minor>0</Minor></Version>", Encoding.UTF8.GetString(header.GetHeader()));

        var parameters = new XmlDocument();
        parameters.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Body/>");
        var body = new OpenAPISoapBody("AppReqExtLogout", null, parameters, null, null, null);
        body.MakeXmlBody();
        Assert.Equal("<Body></Body>", Encoding.UTF8.GetString(body.GetBody()));

        byte[] icon = [0x89, 0x50, 0x4E, 0x47, 0, 255];
        string soap = null, mimedata = null, message = null, file = Path.GetTempFileName();
        Assert.True(new Mime().Attachments("1.0001@[127.0.0.1]", "1.0002@[127.0.0.1]", new MemoryStream(icon), "<AppReqTest/>", ref soap, ref mimedata));
        File.WriteAllText(file, soap);
        Assert.True(new Mime().DettachmentsFromTempFile(file, ref message, ref mimedata));
        Assert.Equal(icon, File.ReadAllBytes(file));
        File.Delete(file);
    }

    [Fact]
    public void DeviceRefusalsAndRegisterOverHttps()
    {
        using (StartMfp("127.0.0.24", s => s.AdminPassword = "secret"))
        {
            var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.24", "-pwrong");
            Assert.Contains("Error exit: Login ErrorError Description: Login failed", output);
            Assert.Equal(1, exitCode);
        }
        using (StartMfp("127.0.0.25", s => { s.OpenApiUserName = "api"; s.OpenApiPassword = "pass"; }))
        {
            var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.25", "-ouapi", "-opwrong");
            Assert.Contains("Error exit: Login ErrorFault ", output);
            Assert.Equal(1, exitCode);
        }
        using (var mfp = StartMfp("127.0.0.26", s => s.BuiltInApplications = [Launcher]))
        {
            var (output, exitCode) = BrowserLauncher.Run("-r", "-shttp://other", "-a127.0.0.26");
            Assert.Contains("Launcher is already registered", output);
            Assert.Equal(0, exitCode);
            Assert.Null(mfp.FindApplication("Launcher").Url);

            (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.26", "-nOther");
            Assert.Contains("Other was not registered", output);
            Assert.Equal(0, exitCode);
        }
        using (var mfp = StartMfp("127.0.0.27", s => { s.Ssl = true; s.BuiltInApplications = [Launcher]; }))
        {
            var (output, exitCode) = BrowserLauncher.Run("-r", "-shttps://secure", "-a127.0.0.27", "-nSecure");
            Assert.Contains("Normal exit: Success", output);
            Assert.Equal(0, exitCode);
            Assert.Equal("https://secure", mfp.FindApplication("Secure").Url);
            Assert.Null(mfp.PanelButtonName);
        }
    }
}
