using DRADEVIO.OpenAPISDK.Common.Certificate;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS;
using MfpStandIn;
using CFV = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using ConfirmNS = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS;
using ConfirmResNS = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS;

namespace BrowserLauncher.Tests;

// Alone: every AppRequest made meanwhile would take over ServicePointManager's validation callback
[CollectionDefinition(nameof(CertificateManagerTests), DisableParallelization = true)]
[Collection(nameof(CertificateManagerTests))]
public class CertificateManagerTests
{
    [Fact]
    public void SetCertificateExposesTheCertificateOfTheDevicesNextHttpsRequest()
    {
        using var mfp = new Mfp(new MfpSettings { Address = "127.0.0.63", Ssl = true, Log = null });
        mfp.Start();
        var functionVersion = new CFV.FunctionVersion { ApplicationType = "6", Major = "2", Minor = "0", Special = "" };
        var mcm = new MainControlManager("127.0.0.63");
        mcm.InitDeviceCommunicationSetting(new DeviceCommunicationSetting
        {
            SendSetting = new SendSetting { Port = mfp.OpenApiPort, Ssl = true, Timeout = 5000, OpenAPIVersion = new OpenAPIVersion { ProtocolVersion = new ProtocolVersion { Major = "101", Minor = "0" } } },
            FunctionVersionSetting = new FunctionVersionSetting { FunctionVersion = functionVersion },
        });
        var manager = new CertificateManager();
        var response = new ConfirmResNS.AppResExtConfirm();

        // AppReqExtConfirm only serves as one HTTPS round trip; asserting status "1" makes sure
        // the exchange happened before SetCertificate reads the certificate.
        Assert.Equal("1", mcm.AppReqExtConfirm(new ConfirmNS.AppReqExtConfirm { Item = "1", FunctionVersion = functionVersion }, ref response).TotalStatus);
        manager.SetCertificate();

        Assert.Equal(mfp.Certificate.GetCertHashString(), manager.Certificate.GetCertHashString());
    }
}
