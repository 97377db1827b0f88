/*
 * Runs DevReqManager's request server on a free loopback port and plays the device with an
 * HttpClient. The client posts SOAP envelopes built by the SDK and parses the replies with the
 * SDK's own HttpMessage. Each test registers callbacks by message name and port before posting.
 * Post builds the envelope, wrapped in MIME when an attachment is given, Parse reads the reply
 * back, and AssertFault checks the error replies. The tests cover request handlers with
 * attachments, report handlers, HTTPS from a PEM file, and faults for unknown, throwing, slow and
 * deleted callbacks.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DevRequest;
using DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap;

namespace BrowserLauncher.Tests;

/// <summary>DevReqManager's server on loopback, with an HttpClient as the device.</summary>
public class DevReqManagerTests
{
    [Fact]
    public async Task DevReqHandlerAnswersWithItsResponseAndAttachment()
    {
        int port = FreePort();
        DevReqCallbackArg seen = null;
        byte[] seenAttachment = null;
        using var manager = new DevReqManager();
        // The cast picks the handler kind: a DevReqHandler returns a DevResponse for the device,
        // unlike the DevRptHandler below. The lambda stores what the SDK handed it, so the asserts
        // can run after the HTTP round trip.
        manager.AddDevReqCallback("DevReqTestEcho", (DevReqHandler)((sender, e) =>
        {
            seen = e;
            seenAttachment = Bytes(e.AttachStream);
            // The reply echoes the request's text with " back" added, so "hello" must come back as
            // "hello back", together with a three-byte attachment of its own.
            return new DevResponse(Xml("<DevResTestEcho><Text>" + e.OpenAPIMessage.DocumentElement.InnerText + " back</Text></DevResTestEcho>"), new MemoryStream(new byte[] { 9, 8, 7 }));
        }), port);

        using HttpResponseMessage reply = await Post("http", port, "DevReqTestEcho", "<Text>hello</Text>", new byte[] { 1, 2, 3 });
        HttpMessage answer = await Parse(reply);

        Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
        Assert.Equal("DevReqTestEcho", seen.OpenAPIMsgName);
        // The device address is loopback because the HttpClient connects to 127.0.0.1.
        Assert.Equal("127.0.0.1", seen.DeviceInfo.IPAddress);
        Assert.Equal(new byte[] { 1, 2, 3 }, seenAttachment);
        Assert.Equal("DevResTestEcho", Xml(answer.GetOpenAPIParameter()).DocumentElement.LocalName);
        Assert.Equal("hello back", Xml(answer.GetOpenAPIParameter()).DocumentElement.InnerText);
        Assert.Equal(new byte[] { 9, 8, 7 }, Bytes(answer.GetAttachmentStream()));
    }

    [Fact]
    public async Task DevRptHandlerReceivesReportAndDeviceGetsSuccess()
    {
        int port = FreePort();
        string status = null;
        using var manager = new DevReqManager();
        // A report handler returns nothing, so the device gets a 200 with an empty body, as the
        // test checks below.
        manager.AddDevReqCallback("DevRptTestDone", (DevRptHandler)((sender, e) => status = e.OpenAPIMessage.DocumentElement.InnerText), port);

        using HttpResponseMessage reply = await Post("http", port, "DevRptTestDone", "<Status>printed</Status>");

        Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
        Assert.Equal("printed", status);
        Assert.Empty(await reply.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task DevReqHandlerAnswersOverHttpsWithPemCertificate()
    {
        int port = FreePort();
        // GetTempFileName creates the file, and the finally deletes it even when an assertion
        // fails.
        string pemFile = Path.GetTempFileName();
        try
        {
            // The self-signed certificate is valid from a day back to a day ahead, so small clock
            // differences don't matter. The certificate and its PKCS#8 key are written into one
            // PEM file, which is what CertificateFile is given; both objects are disposed once
            // written.
            using (RSA key = RSA.Create(2048))
            using (X509Certificate2 certificate = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)))
            {
                File.WriteAllText(pemFile, certificate.ExportCertificatePem() + "\n" + key.ExportPkcs8PrivateKeyPem() + "\n");
            }
            // IsSSL and CertificateFile are set in the initializer, so they are in place before
            // the first AddDevReqCallback for the port.
            using var manager = new DevReqManager { IsSSL = true, CertificateFile = pemFile };
            manager.AddDevReqCallback("DevReqTestEcho", (DevReqHandler)((sender, e) => new DevResponse(Xml("<DevResTestEcho><Text>secure</Text></DevResTestEcho>"), null)), port);

            using HttpResponseMessage reply = await Post("https", port, "DevReqTestEcho", "<Text>hello</Text>");

            Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
            Assert.Equal("secure", Xml((await Parse(reply)).GetOpenAPIParameter()).DocumentElement.InnerText);
        }
        finally
        {
            File.Delete(pemFile);
        }
    }

    [Fact]
    public async Task ErrorPathsAnswerSoapFaultsAndDeletedCallbacksGetNothing()
    {
        int port = FreePort();
        int deletedCalls = 0;
        using var manager = new DevReqManager();
        // Callbacks get 500 ms; the slow handler sleeps 3000 ms, so its fault must arrive near 500
        // ms (400–2500 below), not after the sleep.
        manager.SetCallBackTimeout(500);
        manager.AddDevReqCallback("DevReqTestThrow", (DevReqHandler)((sender, e) => throw new InvalidOperationException("broken")), port);
        manager.AddDevReqCallback("DevReqTestSlow", (DevReqHandler)((sender, e) => { Thread.Sleep(3000); return null; }), port);
        manager.AddDevReqCallback("DevReqTestDeleted", (DevReqHandler)((sender, e) => { deletedCalls++; return null; }), port);
        // The callback is deleted before any request, and deletedCalls staying 0 shows it is never
        // run; its reply is the same as for a name never registered.
        manager.DelDevReqCallback("DevReqTestDeleted", port);

        await AssertFault(port, "DevReqTestUnknown", "No callback is registered for DevReqTestUnknown");
        await AssertFault(port, "DevReqTestThrow", "the callback failed");
        Stopwatch slow = Stopwatch.StartNew();
        await AssertFault(port, "DevReqTestSlow", "did not answer within 500 ms");
        Assert.InRange(slow.ElapsedMilliseconds, 400, 2500);
        await AssertFault(port, "DevReqTestDeleted", "No callback is registered for DevReqTestDeleted");
        Assert.Equal(0, deletedCalls);

        // Once no callback is left on the port, the test expects the POST itself to fail, not a
        // fault reply, as the unknown name got while others were registered.
        manager.DelDevReqCallback("DevReqTestThrow", port);
        manager.DelDevReqCallback("DevReqTestSlow", port);
        await Assert.ThrowsAsync<HttpRequestException>(() => Post("http", port, "DevReqTestSlow", ""));
    }

    /// <summary>
    /// A fault comes as HTTP 500 with a SOAP body holding "Fault" and the reason; the whole
    /// OuterXml is searched, so the reason may sit in any element.
    /// </summary>
    private static async Task AssertFault(int port, string messageName, string reason)
    {
        using HttpResponseMessage reply = await Post("http", port, messageName, "");
        string fault = Xml((await Parse(reply)).GetOpenAPIParameter()).OuterXml;
        Assert.Equal(HttpStatusCode.InternalServerError, reply.StatusCode);
        Assert.Contains("Fault", fault);
        Assert.Contains(reason, fault);
    }

    /// <summary>The device: POSTs the SDK's SOAP envelope for the message, in MIME when it has an attachment.</summary>
    private static async Task<HttpResponseMessage> Post(string scheme, int port, string messageName, string parameters, byte[] attachment = null)
    {
        // The parameters are wrapped in an element named after the message; for example,
        // "DevReqTestEcho" and "<Text>hello</Text>" give
        // <DevReqTestEcho><Text>hello</Text></DevReqTestEcho>.
        OpenAPISoapEnvelope envelope = new OpenAPISoapEnvelope { OpenAPIName = messageName, Parameters = Xml("<" + messageName + ">" + parameters + "</" + messageName + ">") };
        envelope.MakeXmlEnvelope();
        string soap = envelope.GetStringSoapMessage();
        string contentType = "text/xml; charset=\"utf-8\"";
        if (attachment != null)
        {
            // With an attachment, the SOAP becomes a MIME body tied to a Content-ID, and the
            // content type changes from text/xml to the SDK's multipart type.
            string contentID = SdkMime.CreateContentID("127.0.0.1");
            soap = new SdkMime().GetSoapBobyWithMime(soap, contentID, new MemoryStream(attachment));
            contentType = SdkMime.CreateContentType(contentID);
        }
        var content = new StringContent(soap);
        // StringContent sets text/plain by itself; removing it and adding without validation keeps
        // the SDK's header value exactly as built.
        content.Headers.Remove("Content-Type");
        content.Headers.TryAddWithoutValidation("Content-Type", contentType);
        // Each post uses a new client with no proxy, so loopback is reached directly, and any
        // server certificate is accepted, which lets the self-signed HTTPS test connect.
        using var device = new HttpClient(new HttpClientHandler { UseProxy = false, ServerCertificateCustomValidationCallback = (_, _, _, _) => true });
        return await device.PostAsync(scheme + "://127.0.0.1:" + port + "/OpenAPI", content);
    }

    /// <summary>The reply as the SDK parses a SOAP message (and its MIME attachment).</summary>
    private static async Task<HttpMessage> Parse(HttpResponseMessage reply)
    {
        byte[] body = await reply.Content.ReadAsByteArrayAsync();
        // The boundary comes from the reply's Content-Type with quotes trimmed, and is null when
        // the reply carries no boundary parameter.
        string boundary = reply.Content.Headers.ContentType.Parameters.FirstOrDefault(p => p.Name == "boundary")?.Value?.Trim('"');
        HttpMessage message = new HttpMessage();
        message.ParseBody(System.Text.Encoding.UTF8.GetString(body), body, boundary);
        return message;
    }

    private static XmlDocument Xml(string xml)
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml(xml);
        return document;
    }

    private static byte[] Bytes(Stream stream)
    {
        using var copy = new MemoryStream();
        stream.CopyTo(copy);
        return copy.ToArray();
    }

    /// <summary>
    /// Binding port 0 lets the system choose a free port; the listener is stopped at once so the
    /// manager can bind the port itself.
    /// </summary>
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
