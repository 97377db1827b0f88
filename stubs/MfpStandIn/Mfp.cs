// MfpStandIn: a stand-in for a multifunction printer (MFP), for trying and testing the
// Browser Launcher Registration Tool. It is NOT a device and does not imitate one: it only
// answers the few calls the tool's OpenAPI SDK makes, in the shape the SDK parses, and keeps
// what it is told in memory (applications, details, icons, panel button name, auth keys).
//
// Two plain HTTP/1.1 servers (TcpListener, one request per connection):
//   port 80 (DescriptionPort):  GET /OpenAPI/DeviceDescription/  -> <root><Configuration><OpenApiConfiguration>
//   port 50001 (OpenApiPort):   POST /OpenAPI  SOAP 1.1, operation from SOAPAction "...ExtOpenAPI#<Op>"
//                               (HTTPS with a self-signed certificate when Ssl is set)
// With Ssdp set it also answers SSDP M-SEARCH on UDP 1900 and multicasts NOTIFY alive/byebye (Ssdp.cs).

using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace MfpStandIn;

/// <summary>FunctionVersion as sent on the wire (all strings).</summary>
public sealed record MfpFunctionVersion(string Major, string Minor, string Special, string ApplicationType);

/// <summary>An icon stored by AppReqExtSetIcon.</summary>
public sealed record MfpIcon
{
    public string? IconType { get; init; }
    public string? No { get; init; }
    public string? ColorTone { get; init; }
    public string? PaletteNo { get; init; }
    public string? Height { get; init; }
    public string? Width { get; init; }
    public string? FileName { get; init; }
    public string? ContentId { get; init; }
    public byte[] Data { get; init; } = [];
}

/// <summary>An application registered on the stand-in (immutable snapshot).</summary>
public sealed record MfpApplication
{
    public int No { get; init; }
    public string ID { get; init; } = "";
    public string Name { get; init; } = "";
    public string Node { get; init; } = "";
    public MfpFunctionVersion FunctionVersion { get; init; } = new("1", "0", "", "4");
    public string? RegistrationType { get; init; }
    public bool BuiltIn { get; init; }
    public string? Url { get; init; }
    public string? ToolBarType { get; init; }
    public string? StatusBarType { get; init; }
    public MfpIcon? Icon { get; init; }
}

public sealed class MfpSettings
{
    public string Address { get; set; } = "127.0.0.2";
    /// <summary>OpenAPI (SOAP) port; 0 picks a free one (see Mfp.OpenApiPort).</summary>
    public int OpenApiPort { get; set; } = 50001;
    /// <summary>Device description port; the SDK always asks port 80.</summary>
    public int DescriptionPort { get; set; } = 80;
    public string AdminPassword { get; set; } = "12345678";
    /// <summary>When set, every request's AppReqHeader UserName/Password must match.</summary>
    public string? OpenApiUserName { get; set; }
    public string? OpenApiPassword { get; set; }
    public bool Ssl { get; set; }
    /// <summary>Answer SSDP M-SEARCH and send NOTIFY alive on Start, byebye on Stop (Ssdp.cs).</summary>
    public bool Ssdp { get; set; }
    /// <summary>With Ssdp, repeat NOTIFY ssdp:alive this often; null sends it once on Start.</summary>
    public TimeSpan? SsdpAliveInterval { get; set; }
    /// <summary>Applications present from the start; null gives the default built-in ones.</summary>
    public IList<MfpApplication>? BuiltInApplications { get; set; }
    /// <summary>Receives one line per handled request; null for silence.</summary>
    public Action<string>? Log { get; set; } = line => Console.WriteLine(line);
}

public sealed class Mfp : IDisposable
{
    public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
    public const string ExtServiceNs = "http://www.dradevio.com/service/ExtOpenAPI";
    public const string ExtHeaderNs = "http://www.dradevio.com/Header/ExtOpenAPI";
    static readonly XNamespace Soap = SoapNs, Ext = ExtServiceNs, ExtHeader = ExtHeaderNs;

    readonly object _lock = new();
    readonly List<MfpApplication> _apps = new();
    readonly HashSet<string> _authKeys = new();
    readonly Dictionary<string, Func<SoapCall, object[]>> _operations;
    HttpServer? _description, _openApi;
    Ssdp? _ssdp;
    int _nextNo;
    string? _panelButtonName;

    public Mfp(MfpSettings settings)
    {
        Settings = settings;
        _apps.AddRange(settings.BuiltInApplications ?? new[]
        {
            new MfpApplication { No = 1, ID = "DEVMGMTAGENT", Name = "Device Management", Node = settings.Address, FunctionVersion = new("1", "0", "", "4"), BuiltIn = true },
            new MfpApplication { No = 2, ID = "REMOTEMAINT", Name = "Remote Maintenance", Node = settings.Address, FunctionVersion = new("1", "0", "", "10"), BuiltIn = true },
        });
        _nextNo = _apps.Count == 0 ? 1 : _apps.Max(a => a.No) + 1;
        _operations = new()
        {
            ["AppReqExtLogin"] = Login,
            ["AppReqExtLogout"] = Logout,
            ["AppReqExtGetApplicationList"] = GetApplicationList,
            ["AppReqExtSetApplication"] = SetApplication,
            ["AppReqExtSetApplicationDetails"] = SetApplicationDetails,
            ["AppReqExtSetIcon"] = SetIcon,
            ["AppReqExtSetCustomApplicationSetting"] = SetCustomApplicationSetting,
            ["AppReqExtDeleteApplication"] = DeleteApplication,
            ["AppReqExtConfirm"] = Confirm,
        };
    }

    public MfpSettings Settings { get; }
    public X509Certificate2? Certificate { get; private set; }
    public int OpenApiPort => _openApi?.Port ?? Settings.OpenApiPort;
    public int DescriptionPort => _description?.Port ?? Settings.DescriptionPort;
    public string DeviceDescriptionUrl => $"http://{Settings.Address}:{DescriptionPort}/OpenAPI/DeviceDescription/";
    /// <summary>MAC address (upper-case hex) sent in the SSDP USN: 0200 followed by the IPv4 address.</summary>
    public string MacAddress => "0200" + Convert.ToHexString(IPAddress.Parse(Settings.Address).GetAddressBytes());
    public string OpenApiUrl => $"{(Settings.Ssl ? "https" : "http")}://{Settings.Address}:{OpenApiPort}/OpenAPI";

    public IReadOnlyList<MfpApplication> Applications { get { lock (_lock) return _apps.ToArray(); } }
    public MfpApplication? FindApplication(int no) { lock (_lock) return _apps.FirstOrDefault(a => a.No == no); }
    public MfpApplication? FindApplication(string name) { lock (_lock) return _apps.FirstOrDefault(a => a.Name == name); }
    public IReadOnlyCollection<string> ActiveAuthKeys { get { lock (_lock) return _authKeys.ToArray(); } }
    /// <summary>Panel button text set by AppReqExtSetCustomApplicationSetting (null until set).</summary>
    public string? PanelButtonName { get { lock (_lock) return _panelButtonName; } }

    public void Start()
    {
        if (_openApi != null) throw new InvalidOperationException("already started");
        var ip = IPAddress.Parse(Settings.Address);
        if (Settings.Ssl) Certificate ??= MakeCertificate(Settings.Address);
        try
        {
            _openApi = new HttpServer(ip, Settings.OpenApiPort, Settings.Ssl ? Certificate : null, HandleOpenApi, Settings.Log);
            _description = new HttpServer(ip, Settings.DescriptionPort, null, HandleDescription, Settings.Log);
            if (Settings.Ssdp) _ssdp = new Ssdp(this);
        }
        catch { Stop(); throw; }
    }

    public void Stop()
    {
        _ssdp?.Dispose(); _ssdp = null;
        _openApi?.Dispose(); _openApi = null;
        _description?.Dispose(); _description = null;
    }

    public void Dispose() { Stop(); Certificate?.Dispose(); }

    static X509Certificate2 MakeCertificate(string address)
    {
        using var rsa = RSA.Create(2048);
        var req = new CertificateRequest($"CN={address}, O=MfpStandIn (not a device)", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Parse(address));
        req.CertificateExtensions.Add(san.Build());
        req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
        using var cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pkcs12), null); // usable key on every OS
    }

    // ---------------------------------------------------------------- device description (port 80)

    HttpReply HandleDescription(HttpRequest req)
    {
        if (req.Path.TrimEnd('/') != "/OpenAPI/DeviceDescription") return HttpReply.Text(404, "not found", "");
        if (req.Method != "GET") return HttpReply.Text(405, "method not allowed", "");
        return new HttpReply(200, "text/xml; charset=utf-8", XmlBytes(DeviceDescription()), "device description");
    }

    /// <summary>The device description document; the SDK deserializes it as "root" and reads
    /// Configuration/OpenApiConfiguration/{Ssl (bool), PortNo (UInt16)}.</summary>
    XElement DeviceDescription() =>
        new("root",
            new XElement("Configuration",
                new XElement("OpenApiConfiguration",
                    new XElement("Ssl", Settings.Ssl ? "true" : "false"),
                    new XElement("PortNo", OpenApiPort))));

    // ---------------------------------------------------------------- OpenAPI SOAP (port 50001)

    sealed record SoapCall(string Op, XElement Body, IReadOnlyDictionary<string, byte[]> Attachments);

    sealed class SoapFault(string code, string text, string details) : Exception(text)
    {
        public string Code { get; } = code;
        public string Details { get; } = details;
    }

    HttpReply HandleOpenApi(HttpRequest req)
    {
        if (req.Path.TrimEnd('/') != "/OpenAPI") return HttpReply.Text(404, "not found", "");
        if (req.Method != "POST") return HttpReply.Text(405, "method not allowed", "");
        string op = Regex.Match(req.Header("SOAPAction") ?? "", "#([^\"]*)").Groups[1].Value.Trim();
        XElement? header = null;
        try
        {
            byte[] soap = req.Body;
            var attachments = new Dictionary<string, byte[]>();
            string contentType = req.Header("Content-Type") ?? "";
            if (contentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                soap = Multipart.Split(req.Body, contentType, attachments)
                       ?? throw new SoapFault("SOAP-ENV:Client", "Malformed MIME message", "no SOAP part found");
            XDocument doc;
            try { doc = XDocument.Parse(Encoding.UTF8.GetString(soap).TrimStart('\uFEFF')); }
            catch (XmlException e) { throw new SoapFault("SOAP-ENV:Client", "Malformed SOAP message", e.Message); }
            if (doc.Root?.Name != Soap + "Envelope") throw new SoapFault("SOAP-ENV:VersionMismatch", "Not a SOAP 1.1 envelope", "root is " + doc.Root?.Name);
            header = El(doc.Root, "Header")?.Elements().FirstOrDefault();
            XElement body = El(doc.Root, "Body")?.Elements().FirstOrDefault()
                            ?? throw new SoapFault("SOAP-ENV:Client", "Empty SOAP body", "no operation element in Body");
            if (op.Length == 0) op = body.Name.LocalName;
            if (body.Name.LocalName != op)
                throw new SoapFault("SOAP-ENV:Client", "SOAPAction does not match the body", $"SOAPAction {op}, body {body.Name.LocalName}");
            if (!string.IsNullOrEmpty(Settings.OpenApiUserName) &&
                (Val(header, "UserName") != Settings.OpenApiUserName || (Val(header, "Password") ?? "") != (Settings.OpenApiPassword ?? "")))
                throw new SoapFault("SOAP-ENV:Client", "OpenAPI authentication failed", "OpenAPI user name or password is incorrect");
            if (!_operations.TryGetValue(op, out var handler))
                throw new SoapFault("SOAP-ENV:Client", "Unsupported operation", "the stand-in does not implement " + op);

            object[] content = handler(new SoapCall(op, body, attachments));
            string resName = op.StartsWith("AppReq") ? "AppRes" + op["AppReq".Length..] : op + "Response";
            var fv = El(body, "FunctionVersion");
            var res = new XElement(Ext + resName, new XAttribute(XNamespace.Xmlns + "m", ExtServiceNs),
                fv == null ? null : Unqualified(fv), content);
            var result = content.OfType<XElement>().First(e => e.Name == "Result");
            string note = Val(result, "ResultInfo") == "1" ? "ResultInfo 1" : "ResultInfo 2: " + Val(result, "ErrorInfo", "Description");
            return new HttpReply(200, "text/xml; charset=utf-8", XmlBytes(Envelope(header, res)), $"{op} -> {note}");
        }
        catch (SoapFault f)
        {
            var fault = new XElement(Soap + "Fault", new XAttribute(XNamespace.Xmlns + "SOAP-ENV", SoapNs),
                new XElement("faultcode", f.Code),
                new XElement("faultstring", f.Message),
                new XElement("detail",
                    new XElement("Result",
                        new XElement("ResultInfo", "2"),
                        new XElement("FaultRequest", op),
                        new XElement("ErrorDetails", f.Details),
                        new XElement("ErrorDescription", f.Message))));
            return new HttpReply(500, "text/xml; charset=utf-8", XmlBytes(Envelope(header, fault)), $"{(op.Length > 0 ? op : "?")} -> Fault: {f.Message} ({f.Details})");
        }
    }

    static XElement Envelope(XElement? reqHeader, XElement bodyContent) =>
        new(Soap + "Envelope",
            new XAttribute(XNamespace.Xmlns + "SOAP-ENV", SoapNs),
            new XAttribute(XNamespace.Xmlns + "SOAP-ENC", "http://schemas.xmlsoap.org/soap/encoding/"),
            new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
            new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
            new XElement(Soap + "Header",
                new XElement(ExtHeader + "AppResHeader", new XAttribute(XNamespace.Xmlns + "me", ExtHeaderNs),
                    new XElement("ApplicationID", Val(reqHeader, "ApplicationID") ?? "0"),
                    El(reqHeader, "Version") is { } v ? Unqualified(v) : null)),
            new XElement(Soap + "Body", bodyContent));

    static object[] Ok(params object?[] fields) => [new XElement("Result", new XElement("ResultInfo", "1")), .. fields.OfType<object>()];

    static object[] Fail(string code, string description) =>
        [new XElement("Result", new XElement("ResultInfo", "2"),
            new XElement("ErrorInfo", new XElement("Code", code), new XElement("Description", description)))];

    string RequireAuthKey(SoapCall c)
    {
        string key = Val(c.Body, "OperatorInfo", "AuthKey") ?? "";
        lock (_lock)
            if (_authKeys.Contains(key)) return key;
        throw new SoapFault("SOAP-ENV:Client", "Authentication error", key.Length == 0 ? "OperatorInfo/AuthKey is missing" : "AuthKey is not valid (not logged in or logged out)");
    }

    static int? AppNo(SoapCall c) => int.TryParse(Val(c.Body, "ApplicationRegistration", "No"), out int no) ? no : null;

    // Updates the application with that No under the lock; null when there is none.
    MfpApplication? Update(int no, Func<MfpApplication, MfpApplication> change)
    {
        lock (_lock)
        {
            int i = _apps.FindIndex(a => a.No == no);
            if (i < 0) return null;
            return _apps[i] = change(_apps[i]);
        }
    }

    object[] Login(SoapCall c)
    {
        if (Val(c.Body, "OperatorInfo", "UserName") != "Admin" || Val(c.Body, "OperatorInfo", "UserPassword") != Settings.AdminPassword)
            return Fail("1001", "Login failed: the user name or password is incorrect");
        string key = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        lock (_lock) _authKeys.Add(key);
        return Ok(new XElement("OperatorInfo", new XElement("AuthKey", key)));
    }

    object[] Logout(SoapCall c)
    {
        string key = RequireAuthKey(c);
        lock (_lock) _authKeys.Remove(key);
        return Ok();
    }

    object[] GetApplicationList(SoapCall c)
    {
        var apps = Applications;
        return Ok(new XElement("ApplicationRegistrationList",
            new XElement("ArraySize", apps.Count),
            apps.Select(a => new XElement("ApplicationRegistration",
                new XElement("No", a.No), new XElement("ID", a.ID), new XElement("Name", a.Name), new XElement("Node", a.Node),
                new XElement("FunctionVersion",
                    new XElement("Major", a.FunctionVersion.Major), new XElement("Minor", a.FunctionVersion.Minor),
                    new XElement("Special", a.FunctionVersion.Special), new XElement("ApplicationType", a.FunctionVersion.ApplicationType))))));
    }

    object[] SetApplication(SoapCall c)
    {
        RequireAuthKey(c);
        var reg = El(c.Body, "ApplicationRegistration");
        string id = Val(reg, "ID") ?? "", name = Val(reg, "Name") ?? "";
        if (id.Length == 0 || name.Length == 0) return Fail("1002", "Parameter error: ApplicationRegistration/ID and Name are required");
        var fv = El(reg, "FunctionVersion");
        int no;
        lock (_lock)
        {
            no = _nextNo++;
            _apps.Add(new MfpApplication
            {
                No = no, ID = id, Name = name, Node = Val(reg, "Node") ?? "",
                FunctionVersion = new(Val(fv, "Major") ?? "", Val(fv, "Minor") ?? "", Val(fv, "Special") ?? "", Val(fv, "ApplicationType") ?? ""),
                RegistrationType = Val(c.Body, "RegistrationType", "Type"),
            });
        }
        return Ok(new XElement("ApplicationRegistration", new XElement("No", no)));
    }

    object[] SetApplicationDetails(SoapCall c)
    {
        RequireAuthKey(c);
        var bl = El(c.Body, "DetailSetting", "BrowserLauncher");
        if (AppNo(c) is not int no || bl == null) return Fail("1002", "Parameter error: ApplicationRegistration/No and DetailSetting/BrowserLauncher are required");
        var app = Update(no, a => a with { Url = Val(bl, "URL"), ToolBarType = Val(bl, "ToolBarSetting", "Type"), StatusBarType = Val(bl, "StatusBarSetting", "Type") });
        return app == null ? Fail("1003", $"No application is registered with No {no}")
                           : Ok(new XElement("ApplicationRegistration", new XElement("No", no)));
    }

    object[] SetIcon(SoapCall c)
    {
        RequireAuthKey(c);
        var icon = El(c.Body, "ApplicationLogoIcon", "Icon") ?? El(c.Body, "CommonIcon", "Icon");
        string cid = Multipart.CleanId(Val(c.Body, "theSignedForm") ?? "");
        if (AppNo(c) is not int no) return Fail("1002", "Parameter error: ApplicationRegistration/No is required");
        if (!c.Attachments.TryGetValue(cid, out var data) || data.Length == 0)
            return Fail("1002", $"Parameter error: no icon attachment with Content-ID '{cid}' (theSignedForm)");
        string? id = Val(c.Body, "ApplicationRegistration", "ID");
        if (FindApplication(no) is { } found && id != null && id != found.ID)
            return Fail("1003", $"Application No {no} has ID {found.ID}, not {id}");
        var app = Update(no, a => a with
        {
            Icon = new MfpIcon
            {
                IconType = Val(c.Body, "IconType"), No = Val(icon, "No"), ColorTone = Val(icon, "ColorTone"), PaletteNo = Val(icon, "PaletteNo"),
                Height = Val(icon, "Height"), Width = Val(icon, "Width"), FileName = Val(c.Body, "FileName"), ContentId = cid, Data = data,
            },
        });
        return app == null ? Fail("1003", $"No application is registered with No {no}")
                           : Ok(new XElement("Icon", new XElement("No", Val(icon, "No") ?? "1")));
    }

    object[] SetCustomApplicationSetting(SoapCall c)
    {
        RequireAuthKey(c);
        string? name = Val(c.Body, "AppButton", "Name");
        if (name == null) return Fail("1002", "Parameter error: AppButton/Name is required");
        lock (_lock) _panelButtonName = name;
        return Ok();
    }

    object[] DeleteApplication(SoapCall c)
    {
        RequireAuthKey(c);
        if (AppNo(c) is not int no) return Fail("1002", "Parameter error: ApplicationRegistration/No is required");
        lock (_lock)
        {
            var app = _apps.FirstOrDefault(a => a.No == no);
            if (app == null) return Fail("1003", $"No application is registered with No {no}");
            if (app.BuiltIn) return Fail("1004", $"Application No {no} is built in and cannot be deleted");
            _apps.Remove(app);
        }
        return Ok(new XElement("ApplicationRegistration", new XElement("No", no)));
    }

    object[] Confirm(SoapCall c) => Ok(new XElement("Item", Val(c.Body, "Item") ?? ""));

    // ---------------------------------------------------------------- XML helpers (by local name)

    static XElement? El(XElement? e, params string[] path)
    {
        foreach (string name in path) e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
        return e;
    }

    static string? Val(XElement? e, params string[] path) => El(e, path)?.Value;

    static XElement Unqualified(XElement e) =>
        new(e.Name.LocalName, e.Elements().Any() ? e.Elements().Select(Unqualified) : e.Value);

    static byte[] XmlBytes(XElement root)
    {
        using var ms = new MemoryStream();
        using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            new XDocument(root).Save(w);
        return ms.ToArray();
    }
}

/// <summary>multipart/related bodies as the SDK's SdkMime.GetSoapBobyWithMime writes them.</summary>
static class Multipart
{
    public static string CleanId(string id)
    {
        id = id.Trim().Trim('<', '>');
        return id.StartsWith("cid:", StringComparison.OrdinalIgnoreCase) ? id[4..] : id;
    }

    static string? Param(string contentType, string name) =>
        Regex.Match(contentType, name + @"\s*=\s*(?:""([^""]*)""|([^;\s]+))", RegexOptions.IgnoreCase) is { Success: true } m
            ? m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value : null;

    /// <summary>Returns the SOAP part's bytes (null if none) and fills attachments by Content-ID.</summary>
    public static byte[]? Split(byte[] body, string contentType, Dictionary<string, byte[]> attachments)
    {
        // When the Content-Type has no boundary parameter, this stub falls back to the fixed
        // boundary "MIME_boundary". RFC 2046 makes boundary a required parameter of every
        // multipart type.
        string boundary = Param(contentType, "boundary") ?? "MIME_boundary";
        string? start = Param(contentType, "start") is { } s ? CleanId(s) : null;
        string text = Encoding.Latin1.GetString(body); // byte-preserving
        byte[]? soap = null;
        foreach (string raw in text.Split("--" + boundary).Skip(1))
        {
            if (raw.StartsWith("--")) break;
            string part = raw.StartsWith("\r\n") ? raw[2..] : raw.TrimStart('\n');
            int sep = part.IndexOf("\r\n\r\n"), sepLen = 4;
            if (sep < 0) { sep = part.IndexOf("\n\n"); sepLen = 2; }
            if (sep < 0) continue;
            var headers = part[..sep].Split('\n').Select(l => l.Split(':', 2)).Where(kv => kv.Length == 2)
                .GroupBy(kv => kv[0].Trim(), StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First()[1].Trim(), StringComparer.OrdinalIgnoreCase);
            string content = part[(sep + sepLen)..];
            if (content.EndsWith("\r\n")) content = content[..^2];
            string cid = CleanId(headers.GetValueOrDefault("Content-ID") ?? "");
            byte[] bytes = string.Equals(headers.GetValueOrDefault("Content-Transfer-Encoding"), "base64", StringComparison.OrdinalIgnoreCase)
                ? Convert.FromBase64String(Regex.Replace(content, @"\s", ""))
                : Encoding.Latin1.GetBytes(content);
            bool isXml = (headers.GetValueOrDefault("Content-Type") ?? "").Contains("xml", StringComparison.OrdinalIgnoreCase);
            // Without a start parameter, the root part here is the first part whose Content-Type
            // mentions xml, not simply the first part as RFC 2387 specifies for multipart/related.
            // Every other part, including a later xml part, is stored as an attachment under its
            // Content-ID, and a repeated ID overwrites the earlier bytes.
            if (soap == null && (start != null ? cid == start : isXml)) soap = bytes;
            else attachments[cid] = bytes;
        }
        return soap;
    }
}

sealed class HttpRequest(string method, string path, Dictionary<string, string> headers, byte[] body)
{
    public string Method { get; } = method;
    public string Path { get; } = path;
    public byte[] Body { get; } = body;
    public string? Header(string name) => headers.GetValueOrDefault(name);
}

sealed record HttpReply(int Status, string ContentType, byte[] Body, string Note)
{
    public static HttpReply Text(int status, string text, string note) =>
        new(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text + "\n"), note.Length > 0 ? note : text);
}

/// <summary>A tiny HTTP/1.1 server: one request per connection (Connection: close), Content-Length bodies,
/// Expect: 100-continue, optional TLS. Logs one line per request.</summary>
sealed class HttpServer : IDisposable
{
    readonly TcpListener _listener;
    readonly X509Certificate2? _cert;
    readonly Func<HttpRequest, HttpReply> _handler;
    readonly Action<string>? _log;

    public HttpServer(IPAddress address, int port, X509Certificate2? cert, Func<HttpRequest, HttpReply> handler, Action<string>? log)
    {
        (_cert, _handler, _log) = (cert, handler, log);
        _listener = new TcpListener(address, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _ = AcceptLoop();
    }

    public int Port { get; }

    public void Dispose() => _listener.Stop();

    async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; } // listener stopped
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        string who = client.Client.RemoteEndPoint?.ToString() ?? "?";
        using (client)
        {
            string line = "";
            try
            {
                client.ReceiveTimeout = client.SendTimeout = 30000;
                Stream stream = client.GetStream();
                if (_cert != null)
                {
                    var ssl = new SslStream(stream, false);
                    ssl.AuthenticateAsServer(_cert, clientCertificateRequired: false, checkCertificateRevocation: false);
                    stream = ssl;
                }
                var req = Read(stream);
                if (req == null) return;
                line = $"{req.Method} {req.Path}";
                HttpReply reply;
                try { reply = _handler(req); }
                catch (Exception e) { reply = HttpReply.Text(500, "internal error: " + e.Message, ""); }
                string head = $"HTTP/1.1 {reply.Status} {Reason(reply.Status)}\r\nContent-Type: {reply.ContentType}\r\n" +
                              $"Content-Length: {reply.Body.Length}\r\nConnection: close\r\nServer: MfpStandIn\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                stream.Write(reply.Body);
                stream.Flush();
                _log?.Invoke($"[{_listener.LocalEndpoint}] {who} {line} {reply.Status} {reply.Note}");
            }
            catch (Exception e)
            {
                _log?.Invoke($"[{_listener.LocalEndpoint}] {who} {line} connection failed: {e.GetBaseException().Message}");
            }
        }
    }

    static string Reason(int status) => status switch
    {
        200 => "OK", 404 => "Not Found", 405 => "Method Not Allowed", 411 => "Length Required", 500 => "Internal Server Error", _ => "Status",
    };

    static HttpRequest? Read(Stream s)
    {
        var buf = new MemoryStream();
        var chunk = new byte[8192];
        int end;
        while ((end = IndexOf(buf.GetBuffer(), (int)buf.Length, "\r\n\r\n"u8)) < 0)
        {
            int n = s.Read(chunk);
            if (n <= 0) return null;
            buf.Write(chunk, 0, n);
            // A head over 64 KiB, like a request line with fewer than three fields below, ends in
            // an exception that Serve only logs. The client then gets no HTTP status at all, where
            // a standard server would answer 431 or 400.
            if (buf.Length > 1 << 16) throw new InvalidDataException("request head too large");
        }
        byte[] all = buf.ToArray();
        string[] lines = Encoding.Latin1.GetString(all, 0, end).Split("\r\n");
        string[] first = lines[0].Split(' ');
        if (first.Length < 3) throw new InvalidDataException("bad request line: " + lines[0]);
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string l in lines.Skip(1))
            if (l.IndexOf(':') is int c and > 0) headers[l[..c].Trim()] = l[(c + 1)..].Trim();
        // Any Transfer-Encoding header, chunked or not, makes this stub drop the connection
        // without writing a status line. An HTTP/1.1 server must accept chunked request bodies and
        // answers 501 for codings it does not implement.
        if (headers.ContainsKey("Transfer-Encoding")) throw new InvalidDataException("chunked bodies are not supported; send Content-Length");
        // A Content-Length that does not parse counts as an empty body here. HTTP/1.1 treats an
        // invalid Content-Length as a framing error that a server must answer with 400 before
        // closing the connection.
        int length = int.TryParse(headers.GetValueOrDefault("Content-Length"), out int cl) ? cl : 0;
        if (length < 0 || length > 64 << 20) throw new InvalidDataException("bad Content-Length");
        var body = new byte[length];
        int have = Math.Min(length, all.Length - end - 4);
        Array.Copy(all, end + 4, body, 0, have);
        if (have < length && (headers.GetValueOrDefault("Expect") ?? "").Contains("100-continue", StringComparison.OrdinalIgnoreCase))
        {
            s.Write("HTTP/1.1 100 Continue\r\n\r\n"u8);
            s.Flush();
        }
        s.ReadExactly(body, have, length - have);
        string path = first[1];
        if (Uri.TryCreate(path, UriKind.Absolute, out var abs)) path = abs.AbsolutePath; // absolute-form request target
        int q = path.IndexOf('?');
        return new HttpRequest(first[0], q < 0 ? path : path[..q], headers, body);
    }

    static int IndexOf(byte[] data, int length, ReadOnlySpan<byte> what) => data.AsSpan(0, length).IndexOf(what);
}
