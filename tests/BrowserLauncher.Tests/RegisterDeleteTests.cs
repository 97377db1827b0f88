/*
 * Runs BrowserLauncher.Run with command-line options against an Mfp device started in-process on
 * its own loopback address. Each test then checks the printed output, the exit code and the
 * applications the device holds. Other tests call lower SDK pieces directly: MainControlManager's
 * confirm request, SOAP header and body building, MIME attachment encoding and extraction,
 * envelope parsing, and model serialization. Each device sits in a using block, so it is disposed
 * when its test or block ends.
 */
using System.Text;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS;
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
        // Log starts out null, and configure may then change any setting before the device starts
        // listening.
        var settings = new MfpSettings { Address = address, Log = null };
        configure?.Invoke(settings);
        var mfp = new Mfp(settings);
        mfp.Start();
        return mfp;
    }

    /// <summary>
    /// Launcher is preset as application 7 so that a device can start with it already registered.
    /// </summary>
    static readonly MfpApplication Launcher = new() { No = 7, ID = "LAUNCHER", Name = "Launcher", FunctionVersion = new("1", "0", "", "11") };

    [Fact]
    public void RegisterStoresLauncherWithUrlToolbarIconAndPanelButton()
    {
        using var mfp = StartMfp("127.0.0.21");
        string icon = Path.GetTempFileName();
        File.WriteAllBytes(icon, [0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 0, 255]);

        // -r registers, -s gives the URL without a scheme, -a gives the device, -i gives the icon
        // file, and -tb gives the bar settings checked below.
        var (output, exitCode) = BrowserLauncher.Run("-r", "-smysrv.example/app", "-a127.0.0.21", "-i" + icon, "-tb");

        Assert.Contains("Normal exit: Success", output);
        Assert.Equal(0, exitCode);
        var app = mfp.FindApplication("Launcher");
        Assert.Equal("http://mysrv.example/app", app.Url);
        Assert.Equal("2", app.ToolBarType);
        Assert.Equal("2", app.StatusBarType);
        Assert.Equal(File.ReadAllBytes(icon), app.Icon.Data);
        Assert.Equal("Launcher", mfp.PanelButtonName);
        // No authentication key is left active once the run has ended.
        Assert.Empty(mfp.ActiveAuthKeys);
    }

    [Fact]
    public void DeleteRemovesTheNamedApplication()
    {
        // A password containing & and < checks that credentials survive XML escaping on their way
        // to the device.
        using var mfp = StartMfp("127.0.0.22", s => { s.BuiltInApplications = [Launcher]; s.OpenApiUserName = "api"; s.OpenApiPassword = "p&ss<1>"; });

        // -ou and -op give the OpenAPI user and password; with no -n, the run deletes Launcher, as
        // the output shows.
        var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.22", "-ouapi", "-opp&ss<1>");

        Assert.Contains("Attempting to delete Launcher...", output);
        Assert.Contains("Normal exit: Success", output);
        Assert.Equal(0, exitCode);
        Assert.Empty(mfp.Applications);
    }

    [Fact]
    public void ConfirmReturnsTheDevicesAnswer()
    {
        // The port must match the one in SendSetting below, or the request reaches no device.
        using var mfp = StartMfp("127.0.0.23", s => s.OpenApiPort = 50023);
        var mcm = new MainControlManager("127.0.0.23");
        mcm.InitDeviceCommunicationSetting(new DeviceCommunicationSetting
        {
            SendSetting = new SendSetting { Port = 50023, Timeout = 5000, OpenAPIVersion = new OpenAPIVersion { ProtocolVersion = new ProtocolVersion { Major = "101", Minor = "0" } } },
            FunctionVersionSetting = new FunctionVersionSetting { FunctionVersion = new CFV.FunctionVersion { ApplicationType = "6", Major = "2", Minor = "0", Special = "" } },
        });
        var request = new ConfirmNS.AppReqExtConfirm { Item = "1", FunctionVersion = new CFV.FunctionVersion { ApplicationType = "6", Major = "2", Minor = "0", Special = "" } };
        var response = new ConfirmResNS.AppResExtConfirm();

        // The device answers with TotalStatus "1" and echoes Item "1" back into the response.
        var status = mcm.AppReqExtConfirm(request, ref response);

        Assert.Equal("1", status.TotalStatus);
        Assert.Equal("1", response.Item);
    }

    [Fact]
    public void SoapPartsBuildFromDefaultsAndAnEmptyBodyAndAnAttachmentComesOutOfItsFile()
    {
        // A default FunctionVersion still produces a Version element with both numbers at 0.
        var header = new OpenAPISoapHeader("AppReqExtLogin", null, 1, "api", "pass", 0, new FunctionVersion());
        header.MakeXmlHeader();
        Assert.Contains("<Version xmlns=\"\"><Major>0</Major><Minor>0</Minor></Version>", Encoding.UTF8.GetString(header.GetHeader()));

        var parameters = new XmlDocument();
        // A Body with no children and a document with no root both produce the same empty Body
        // element.
        parameters.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Body/>");
        var body = new OpenAPISoapBody("AppReqExtLogout", null, parameters, null, null, null);
        body.MakeXmlBody();
        Assert.Equal("<Body></Body>", Encoding.UTF8.GetString(body.GetBody()));
        body = new OpenAPISoapBody("AppReqExtLogout", null, new XmlDocument(), null, null, null);
        body.MakeXmlBody();
        Assert.Equal("<Body></Body>", Encoding.UTF8.GetString(body.GetBody()));

        byte[] icon = new byte[5000];
        // A fixed seed makes the 5000 attachment bytes the same on every run.
        new Random(1).NextBytes(icon);
        string soap = null, mimedata = null, message = null, file = Path.GetTempFileName();
        // Attachments writes the SOAP part and the base64 attachment separated by MIME_boundary,
        // which the lines below rename.
        Assert.True(new Mime().Attachments("1.0001@[127.0.0.1]", "1.0002@[127.0.0.1]", new MemoryStream(icon), "<AppReqTest/>", ref soap, ref mimedata));
        Assert.Contains("Content-Type: application/octet-stream", soap);
        // a boundary of its own, named last in its header, a part header with no space after its colon, and an epilogue after the closing boundary
        File.WriteAllText(file, "Content-Type: multipart/related;type=\"text/xml\";boundary=\"part_b\"\r\n\r\n"
            + soap.Replace("MIME_boundary", "part_b").Replace("Encoding: base64", "Encoding:base64") + "\r\n" + string.Concat(Enumerable.Repeat("epilogue\r\n", 400)));
        // DettachmentsFromTempFile replaces the file's contents with the decoded attachment, which
        // the next line compares byte for byte.
        Assert.True(new Mime().DettachmentsFromTempFile(file, ref message, ref mimedata));
        Assert.Equal(icon, File.ReadAllBytes(file));
        File.Delete(file);
    }

    [Fact]
    public void ReceivedPartsGiveTheirAttachmentAndEnvelope()
    {
        byte[] icon = [0x89, 0x50, 0x4E, 0x47, 0, 255];
        // a part header with no space after its colon
        string mime = new SdkMime().GetSoapBobyWithMime("<AppReqTest/>", "1.0002@[127.0.0.1]", new MemoryStream(icon)).Replace("Encoding: base64", "Encoding:base64");
        var attachment = new MemoryStream();
        // The boundary name comes from the caller, and the returned stream holds only the decoded
        // attachment bytes.
        new SdkMime().GetMimeStream(mime, Encoding.UTF8.GetBytes(mime), "MIME_boundary").CopyTo(attachment);
        Assert.Equal(icon, attachment.ToArray());

        // an envelope after a line break
        string soap = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><AppReqTest/></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        var envelope = new OpenAPISoapEnvelope();
        // The XML declaration and the line break after it are dropped, so the stored message
        // starts at the envelope.
        envelope.SetSoapMessage(Encoding.UTF8.GetBytes(soap));
        Assert.StartsWith("<SOAP-ENV:Envelope", envelope.GetStringSoapMessage());
    }

    [Fact]
    public void EmptyModelsSerializeToXmlThatReadsBackAndValueArraysSeparate()
    {
        Assert.NotNull(new AppReqExtLogout().XmlDeserialize(new AppReqExtLogout().XmlSerialize()));
        // Separate returns the array's elements as given.
        Assert.Equal([1, 2], new Instance().Separate(new[] { 1, 2 }));
    }

    [Fact]
    public void DeviceRefusalsAndRegisterOverHttps()
    {
        // A wrong admin password fails the login, and the run exits with 1.
        using (StartMfp("127.0.0.24", s => s.AdminPassword = "secret"))
        {
            var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.24", "-pwrong");
            Assert.Contains("Error exit: Login ErrorError Description: Login failed", output);
            Assert.Equal(1, exitCode);
        }
        // A wrong OpenAPI password fails the login with a fault in the output, and the run also
        // exits with 1.
        using (StartMfp("127.0.0.25", s => { s.OpenApiUserName = "api"; s.OpenApiPassword = "pass"; }))
        {
            var (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.25", "-ouapi", "-opwrong");
            Assert.Contains("Error exit: Login ErrorFault ", output);
            Assert.Equal(1, exitCode);
        }
        using (var mfp = StartMfp("127.0.0.26", s => s.BuiltInApplications = [Launcher]))
        {
            // Registering a name that already exists is not an error: the run exits with 0 and
            // leaves the stored URL unset.
            var (output, exitCode) = BrowserLauncher.Run("-r", "-shttp://other", "-a127.0.0.26");
            Assert.Contains("Launcher is already registered", output);
            Assert.Equal(0, exitCode);
            Assert.Null(mfp.FindApplication("Launcher").Url);

            (output, exitCode) = BrowserLauncher.Run("-d", "-a127.0.0.26", "-nOther");
            // Deleting a name that is not registered also exits with 0.
            Assert.Contains("Other was not registered", output);
            Assert.Equal(0, exitCode);
        }
        using (var mfp = StartMfp("127.0.0.27", s => { s.Ssl = true; s.BuiltInApplications = [Launcher]; }))
        {
            // Over SSL an https URL is stored as given under the name from -n; no panel button is
            // set for this run.
            var (output, exitCode) = BrowserLauncher.Run("-r", "-shttps://secure", "-a127.0.0.27", "-nSecure");
            Assert.Contains("Normal exit: Success", output);
            Assert.Equal(0, exitCode);
            Assert.Equal("https://secure", mfp.FindApplication("Secure").Url);
            Assert.Null(mfp.PanelButtonName);
        }
    }
}
