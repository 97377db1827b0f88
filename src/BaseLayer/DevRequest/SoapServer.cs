/*
 * Runs a small HTTP/1.1 server on one port for SOAP messages sent by devices. Listen accepts TCP
 * connections on an IPv4 and/or an IPv6 thread and hands each connection to its own background
 * thread running Serve, which wraps the stream in TLS when Certificate is set. ServeRequest reads
 * one request at a time: the header up to the blank line, then Content-Length body bytes. Answer
 * parses the request, looks up the callback in DevReqList by message name and device address, and
 * runs it on a separate task bounded by CallbackTimeout; WriteReply then sends the result. m_Lock
 * guards the listener list, the connection list and the disposed flag, which the listener threads,
 * connection threads and Dispose all share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// The device-request server of one listening port. It takes a device's HTTP(S) POST of a SOAP message
    /// (MIME with an attachment or plain), runs the callback registered for the message name and answers
    /// with the handler's DevResponse, an empty success for a report, or a SOAP Fault.
    /// </summary>
    internal class SoapServer : IDisposable
    {
        /// <summary>
        /// Cap on the request line plus headers; ReadHead throws once more than this many bytes
        /// arrive without the blank line.
        /// </summary>
        private const int MAX_HEADER_BYTES = 65536;
        private const string XML_CONTENT_TYPE = "text/xml; charset=\"utf-8\"";
        /// <summary>
        /// Multiline lets ^ and $ match at each header line, so a header is found wherever it sits
        /// in the head; IgnoreCase accepts header names in any case.
        /// </summary>
        private const RegexOptions HEADER_LINE = RegexOptions.Multiline | RegexOptions.IgnoreCase;

        private readonly object m_Lock = new object();
        private readonly List<TcpListener> m_Listeners = new List<TcpListener>();
        private readonly List<TcpClient> m_Connections = new List<TcpClient>();
        private bool m_Disposed;

        /// <summary>Constructor</summary>
        /// <param name="listenPort">Listening port number</param>
        public SoapServer(int listenPort)
        {
            ListeningPort = listenPort;
            DevReqList = new DevReqDatList();
        }

        /// <summary>Listening port number</summary>
        public int ListeningPort { get; }
        /// <summary>The callbacks registered on this port</summary>
        public DevReqDatList DevReqList { get; }
        /// <summary>Log output class object</summary>
        public LoggingAbstract Log { get; set; }
        /// <summary>How long [msec] a handler may take before the device gets a Fault (0: no limit)</summary>
        public int CallbackTimeout { get; set; }
        /// <summary>How long [msec] an open connection waits for the device's next request (0: no limit)</summary>
        public int KeepAliveTimeout { get; set; }
        /// <summary>IP address of this host</summary>
        public string HostIpAddr { get; set; }
        /// <summary>Server certificate with its private key: HTTPS when set</summary>
        public X509Certificate2 Certificate { get; set; }
        /// <summary>Thread running DevReqServerThread (IPv4), or null</summary>
        public Thread Server { get; set; }
        /// <summary>Thread running DevReqServerIPv6Thread, or null</summary>
        public Thread ServerIPv6 { get; set; }

        /// <summary>Serves IPv4 devices until disposed</summary>
        public void DevReqServerThread()
        {
            Listen(IPAddress.Any);
        }

        /// <summary>Serves IPv6 devices until disposed; IPv4 ones too when it is the only listener</summary>
        public void DevReqServerIPv6Thread()
        {
            Listen(IPAddress.IPv6Any);
        }

        /// <summary>Stops listening and closes the open connections</summary>
        public void Dispose()
        {
            // m_Disposed is set under the lock, so a listener that has not started yet returns
            // instead of starting, and a connection accepted afterward is closed at once.
            lock (m_Lock)
            {
                m_Disposed = true;
                // Stopping a listener makes its blocked AcceptTcpClient throw, which ends that
                // Listen loop through its catch without a Fatal log, because m_Disposed is already
                // set.
                m_Listeners.ForEach(listener => listener.Stop());
                // Closing a connection breaks a read pending in Serve; Serve's removal of the
                // client waits for this lock, so the list does not change during the ForEach.
                m_Connections.ForEach(connection => connection.Close());
            }
        }

        private void Listen(IPAddress address)
        {
            TcpListener listener = new TcpListener(address, ListeningPort);
            try
            {
                if (address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    // The IPv6 socket accepts IPv4 devices too only when no IPv4 thread is
                    // assigned to Server, so IPv4 is served by the IPv4 listener when there is one
                    // and by this one otherwise.
                    listener.Server.DualMode = Server == null;
                }
                lock (m_Lock)
                {
                    // Checking under the lock ensures a Dispose that already ran is not followed
                    // by a listener it would never stop.
                    if (m_Disposed)
                    {
                        return;
                    }
                    listener.Start();
                    m_Listeners.Add(listener);
                }
                Log?.Info(HostIpAddr, "SoapServer listening on " + listener.LocalEndpoint);
                while (true)
                {
                    // Blocks until a device connects; Dispose stopping the listener makes this
                    // throw.
                    TcpClient client = listener.AcceptTcpClient();
                    lock (m_Lock)
                    {
                        // A client accepted while Dispose ran is closed here, because Dispose has
                        // already walked m_Connections.
                        if (m_Disposed)
                        {
                            client.Close();
                            return;
                        }
                        m_Connections.Add(client);
                    }
                    // Each connection gets its own background thread, so a slow device or handler
                    // holds up only its own connection and does not keep the process alive.
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e)
            {
                // After Dispose, the exception from the stopped listener is expected and is not
                // logged.
                if (!m_Disposed)
                {
                    Log?.Fatal(HostIpAddr, "SoapServer.Listen() port " + ListeningPort + " failed", e);
                }
            }
            finally
            {
                // Runs on every exit, including the early return when the server is already
                // disposed and a failure to bind the port.
                listener.Stop();
            }
        }

        private void Serve(TcpClient client)
        {
            string device = null;
            try
            {
                // The device's address as it is registered: no scope id, IPv4 also on the dual-stack listener
                IPAddress address = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
                device = (address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : new IPAddress(address.GetAddressBytes())).ToString();
                // Bounds each wait for data, including the wait for the next request on a
                // connection kept open; 0 waits forever, and an expired wait throws, which ends
                // Serve.
                client.ReceiveTimeout = KeepAliveTimeout;
                Stream stream = client.GetStream();
                if (Certificate != null)
                {
                    SslStream ssl = new SslStream(stream, false);
                    // The handshake completes before any HTTP is read; a device that fails it ends
                    // the connection through the catch below.
                    ssl.AuthenticateAsServer(Certificate);
                    stream = ssl;
                }
                using (stream)
                {
                    // One BufferedStream spans the whole connection, so bytes of the next request
                    // read ahead during ReadHead stay available for the next ServeRequest; replies
                    // are written to the unbuffered stream.
                    BufferedStream input = new BufferedStream(stream);
                    // Requests are served one after another until one asks to close, the device
                    // closes between requests, or something throws.
                    while (ServeRequest(client, device, input, stream))
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // The device closed, stayed idle past KeepAliveTimeout or failed the TLS handshake, or the server was disposed
                Log?.Debug(device, "SoapServer connection ended", e);
            }
            finally
            {
                lock (m_Lock)
                {
                    m_Connections.Remove(client);
                }
                client.Close();
            }
        }

        /// <returns>Whether the connection stays open for the next request</returns>
        private bool ServeRequest(TcpClient client, string device, Stream input, Stream output)
        {
            // A null head means the device closed between requests, which ends the connection
            // without an error.
            byte[] head = ReadHead(input);
            if (head == null)
            {
                return false;
            }
            string headText = Encoding.ASCII.GetString(head);
            // Takes the first Content-Length line; for example, "Content-Length: 512" means 512
            // body bytes are read after the head.
            Match length = Regex.Match(headText, @"^Content-Length:\s*(\d+)\s*$", HEADER_LINE);
            // A request with Content-Length but another method gets 405, and any request without
            // Content-Length gets 411; the connection then closes, since the body length is
            // unknown.
            if (!headText.StartsWith("POST ", StringComparison.Ordinal) || !length.Success)
            {
                WriteReply(output, (length.Success ? "405 Method Not Allowed" : "411 Length Required", null, new byte[0]), true);
                return false;
            }
            // A device sending Expect: 100-continue waits for this interim reply before it sends
            // the body, so the reply must go out before the body is read.
            if (Regex.IsMatch(headText, @"^Expect:\s*100-continue", HEADER_LINE))
            {
                output.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }
            // Head and body share one buffer because HttpMessage parses the whole HTTP message; a
            // length beyond int range makes int.Parse throw, which ends the connection.
            byte[] message = new byte[head.Length + int.Parse(length.Groups[1].Value)];
            head.CopyTo(message, 0);
            // Throws if the device closes before the whole body has arrived.
            input.ReadExactly(message, head.Length, message.Length - head.Length);
            // A request carrying Connection: close gets that header back, and the loop ends after
            // this reply; otherwise the connection stays open for the next request.
            bool close = Regex.IsMatch(headText, @"^Connection:\s*close", HEADER_LINE);
            WriteReply(output, Answer(client, device, message), close);
            return !close;
        }

        /// <returns>The request's start line and headers, or null when the device closed before sending one</returns>
        private static byte[] ReadHead(Stream input)
        {
            List<byte> head = new List<byte>();
            int next;
            // Reads one byte at a time so nothing past the blank line is consumed; the
            // BufferedStream underneath keeps this from becoming one socket read per byte.
            while ((next = input.ReadByte()) >= 0)
            {
                head.Add((byte)next);
                int n = head.Count;
                // The head ends at the first CRLF CRLF, and those four bytes are kept in the
                // returned array.
                if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n')
                {
                    return head.ToArray();
                }
                if (n > MAX_HEADER_BYTES)
                {
                    throw new IOException("HTTP header longer than " + MAX_HEADER_BYTES + " bytes");
                }
            }
            // No bytes at all means a close between requests; a close partway through the header
            // throws instead.
            if (head.Count == 0)
            {
                return null;
            }
            throw new IOException("Connection closed within the HTTP header");
        }

        private (string Status, string ContentType, byte[] Body) Answer(TcpClient client, string device, byte[] message)
        {
            // HttpMessage gets both the UTF-8 text and the raw bytes of the request.
            HttpMessage request = new HttpMessage(Encoding.UTF8.GetString(message), message);
            DevReqCallbackArg arg = new DevReqCallbackArg();
            arg.DeviceInfo = new DeviceNetDescription();
            arg.DeviceInfo.IPAddress = device;
            arg.SocketHandle = client.Client.Handle;
            try
            {
                request.Parse();
                arg.SoapMessage = request.GetSoapBody();
                arg.AttachStream = request.AttachmentStream;
                arg.OpenAPIMessage = new XmlDocument();
                // With no resolver, external entities and DTD references are not fetched while the
                // device's XML loads; PreserveWhitespace keeps the message text as received.
                arg.OpenAPIMessage.XmlResolver = null;
                arg.OpenAPIMessage.PreserveWhitespace = true;
                arg.OpenAPIMessage.LoadXml(request.GetOpenAPIParameter());
                // LocalName drops any namespace prefix, so the callback lookup uses the bare
                // element name, e.g. DevReqXxx.
                arg.OpenAPIMsgName = arg.OpenAPIMessage.DocumentElement.LocalName;
            }
            catch (Exception e)
            {
                Log?.Error(device, "SoapServer: not a SOAP message", e);
                // A message that cannot be parsed gets a Client fault, which marks the request
                // itself as the cause.
                return Fault(device, "Client", "Not a SOAP message: " + e.Message);
            }
            Log?.OpenAPIMessage(device, "DevReq receive", arg.OpenAPIMsgName, null, arg.SoapMessage);

            // The lookup key is the message name plus the device address; the type of the result
            // decides between report, request and no callback.
            object callback = DevReqList.GetCallback(arg.OpenAPIMsgName, device);
            CallbackDevRequestObject call;
            Action work;
            // A report handler gives the device nothing back, so its call object runs
            // CallbackDevReport; a request handler runs CallbackDevRequest, whose result carries
            // the DevResponse.
            if (callback is DevRptHandler report)
            {
                CallbackDevReportObject reportCall = new CallbackDevReportObject(Log, arg, report, null, new object());
                call = reportCall;
                work = reportCall.CallbackDevReport;
            }
            else if (callback is DevReqHandler handler)
            {
                call = new CallbackDevRequestObject(Log, arg, handler, null, new object());
                work = call.CallbackDevRequest;
            }
            else
            {
                return Fault(device, "Client", "No callback is registered for " + arg.OpenAPIMsgName);
            }

            // The handler runs apart, so the device is answered when it returns or at CallbackTimeout, whichever comes first
            Task run = Task.Factory.StartNew(work, TaskCreationOptions.LongRunning);
            // For example, with CallbackTimeout 3000 the device is answered after about 3 s at
            // most, even if the handler keeps running; 0 or a negative value waits without limit.
            bool inTime = run.Wait(CallbackTimeout > 0 ? CallbackTimeout : Timeout.Infinite);
            try
            {
                // A task that timed out has no result to read, so a TIMEOUT outcome is built here
                // instead of reading call.DevResponse.
                DevResArg result = inTime ? call.DevResponse : new DevResArg { Status = DevResArg.StatusType.TIMEOUT };
                switch (result.Status)
                {
                    case DevResArg.StatusType.TIMEOUT:
                        return Fault(device, "Server", arg.OpenAPIMsgName + ": the callback did not answer within " + CallbackTimeout + " ms");
                    case DevResArg.StatusType.EXCEPTIOIN:
                        return Fault(device, "Server", arg.OpenAPIMsgName + ": the callback failed");
                }
                // A report is answered with an empty 200 body and no content type.
                if (callback is DevRptHandler)
                {
                    return ("200 OK", null, new byte[0]);
                }
                // The response needs a root element, because that element's name becomes the
                // OpenAPI name of the reply envelope.
                if (result.Response == null || result.Response.OpenAPIMessage == null || result.Response.OpenAPIMessage.DocumentElement == null)
                {
                    return Fault(device, "Server", arg.OpenAPIMsgName + ": the callback gave no response");
                }
                return Success(device, request, result.Response);
            }
            catch (Exception e)
            {
                Log?.Error(device, "SoapServer: cannot build the reply", e);
                return Fault(device, "Server", arg.OpenAPIMsgName + ": cannot build the reply: " + e.Message);
            }
            finally
            {
                // A late handler's response is released when it returns
                if (inTime)
                {
                    call.Dispose();
                }
                else
                {
                    // Disposal waits for the task to end, so the call object stays alive while the
                    // handler still uses it.
                    run.ContinueWith(ended => call.Dispose());
                }
            }
        }

        /// <summary>The handler's response as a SOAP envelope, in MIME with its attachment</summary>
        private (string Status, string ContentType, byte[] Body) Success(string device, HttpMessage request, DevResponse response)
        {
            OpenAPISoapEnvelope envelope = new OpenAPISoapEnvelope();
            envelope.OpenAPIName = response.OpenAPIMessage.DocumentElement.LocalName;
            // The reply reuses the OpenAPI and function versions read from the request's envelope.
            envelope.OpenAPIVer = request.GetOpenAPIVersion();
            envelope.FunctionVersion = request.GetFunctionVersion();
            envelope.Parameters = response.OpenAPIMessage;
            envelope.MakeXmlEnvelope();
            string soap = envelope.GetStringSoapMessage();
            Log?.OpenAPIMessage(device, "DevRes send", envelope.OpenAPIName, null, soap);
            if (response.AttachStream == null)
            {
                return ("200 OK", XML_CONTENT_TYPE, Encoding.UTF8.GetBytes(soap));
            }
            // With an attachment, the envelope goes into a MIME body whose Content-ID is built
            // from the host address, and the Content-Type header refers to that same Content-ID.
            string contentID = SdkMime.CreateContentID(HostIpAddr);
            soap = new SdkMime(device, Log).GetSoapBobyWithMime(soap, contentID, response.AttachStream);
            return ("200 OK", SdkMime.CreateContentType(contentID), Encoding.UTF8.GetBytes(soap));
        }

        private (string Status, string ContentType, byte[] Body) Fault(string device, string code, string reason)
        {
            Log?.Warn(device, "SoapServer answers a Fault: " + reason);
            // The reason is escaped because it can hold message names or exception text with XML
            // special characters; code is Client or Server, as chosen by Answer.
            string soap = "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><SOAP-ENV:Fault>"
                + "<faultcode>SOAP-ENV:" + code + "</faultcode><faultstring>" + SecurityElement.Escape(reason) + "</faultstring>"
                + "</SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
            // Every fault is sent with status 500.
            return ("500 Internal Server Error", XML_CONTENT_TYPE, Encoding.UTF8.GetBytes(soap));
        }

        private static void WriteReply(Stream output, (string Status, string ContentType, byte[] Body) reply, bool close)
        {
            // The head holds the status line, Content-Type when one is given, Content-Length, and
            // Connection: close when closing, followed by the blank line.
            StringBuilder head = new StringBuilder("HTTP/1.1 " + reply.Status + "\r\n");
            if (reply.ContentType != null)
            {
                head.Append("Content-Type: " + reply.ContentType + "\r\n");
                // MIME-Version is added only for multipart content types, which here means replies
                // carrying an attachment.
                head.Append(reply.ContentType.StartsWith("multipart/", StringComparison.Ordinal) ? "MIME-Version: 1.0\r\n" : "");
            }
            head.Append("Content-Length: " + reply.Body.Length + "\r\n");
            head.Append(close ? "Connection: close\r\n\r\n" : "\r\n");
            byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
            // Head and body go out in a single Write, and Flush then pushes them through the TLS
            // layer and the network stream.
            byte[] all = new byte[headBytes.Length + reply.Body.Length];
            headBytes.CopyTo(all, 0);
            reply.Body.CopyTo(all, headBytes.Length);
            output.Write(all, 0, all.Length);
            output.Flush();
        }
    }
}
