using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using DRADEVIO.OpenAPISDK.BaseLayer.AppRequest;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;
using DRADEVIO.OpenAPISDK.Common.Certificate;

namespace BrowserLauncher.Tests;

// Alone: an HTTPS request made meanwhile would replace the certificate that it captures
[CollectionDefinition(nameof(CertificateManagerTests), DisableParallelization = true)]
[Collection(nameof(CertificateManagerTests))]
public class CertificateManagerTests
{
    [Fact]
    public async Task SetCertificateExposesTheCertificateOfTheServerThatItRefuses()
    {
        using var key = RSA.Create(2048);
        using var created = new CertificateRequest("CN=mfp.test", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        using var certificate = X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null);
        var listener = new TcpListener(IPAddress.Parse("127.0.0.63"), 8443);
        listener.Start();
        var server = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            using var ssl = new SslStream(client.GetStream());
            ssl.AuthenticateAsServer(certificate);
            new StreamReader(ssl).ReadLine();
            ssl.Write("HTTP/1.1 200 OK\r\nContent-Length: 6\r\nConnection: close\r\n\r\n<mfp/>"u8);
        });
        var manager = new CertificateManager();
        // a device's request trusts its device alone, not every HTTPS request of the process
        new AppRequest("127.0.0.63", 8443, true, null, null, null);

        Assert.Null(DeviceDescription.GetDeviceCapabilityByHttp("https://127.0.0.63:8443/", 5000));
        manager.SetCertificate();

        Assert.Equal(certificate.GetCertHashString(), manager.Certificate.GetCertHashString());
        await Task.WhenAny(server); // the refused handshake ends it, with or without an exception
        listener.Stop();
    }
}
