// MfpStandIn: a stand-in for a multifunction printer (MFP), for trying and testing the
// Browser Launcher Registration Tool (src/Program.cs). It is NOT a device: it answers the
// device description and the OpenAPI SOAP calls the tool makes (with --ssdp also SSDP), and keeps state in memory.
//
//   dotnet stubs/MfpStandIn/bin/Debug/net10.0/MfpStandIn.dll 127.0.0.2 [50001] [options] &
//
// Runs until Ctrl+C (SIGINT) or SIGTERM (e.g. `kill %1`). See Mfp.cs for the in-process API.

using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace MfpStandIn;

public static class Program
{
    const string Usage =
        "usage: MfpStandIn <address> [openapi-port] [options]\n" +
        "  <address>                  loopback address to serve on, e.g. 127.0.0.2\n" +
        "  [openapi-port] | --port N  OpenAPI (SOAP) port, default 50001\n" +
        "  --http-port N              device description port, default 80 (the SDK asks port 80)\n" +
        "  --admin-password PW        administrator password, default 12345678\n" +
        "  --openapi-user NAME        require this OpenAPI user name in every request's SOAP header\n" +
        "  --openapi-password PW      ... and this OpenAPI password\n" +
        "  --ssl                      serve OpenAPI over HTTPS (self-signed certificate made at start)\n" +
        "  --ssdp                     answer SSDP M-SEARCH on UDP 1900, NOTIFY alive every 30 s and byebye at stop\n" +
        "A stand-in for a multifunction printer, for trying and testing the tool; not a device.";

    public static int Main(string[] args)
    {
        var settings = new MfpSettings { Address = "" };
        bool portGiven = false;
        try
        {
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(a + " needs a value");
                switch (a)
                {
                    case "-h" or "--help": Console.WriteLine(Usage); return 0;
                    case "--ssl": settings.Ssl = true; break;
                    case "--ssdp": settings.Ssdp = true; settings.SsdpAliveInterval = TimeSpan.FromSeconds(30); break;
                    case "--port": settings.OpenApiPort = ushort.Parse(Next()); break;
                    case "--http-port": settings.DescriptionPort = ushort.Parse(Next()); break;
                    case "--admin-password": settings.AdminPassword = Next(); break;
                    case "--openapi-user": settings.OpenApiUserName = Next(); break;
                    case "--openapi-password": settings.OpenApiPassword = Next(); break;
                    default:
                        if (a.StartsWith('-')) throw new ArgumentException("unknown option " + a);
                        if (settings.Address.Length == 0) settings.Address = IPAddress.Parse(a).ToString();
                        else if (!portGiven) { settings.OpenApiPort = ushort.Parse(a); portGiven = true; }
                        else throw new ArgumentException("unexpected argument " + a);
                        break;
                }
            }
            if (settings.Address.Length == 0) throw new ArgumentException("the address to serve on is missing");
        }
        catch (Exception e) when (e is ArgumentException or FormatException or OverflowException)
        {
            Console.Error.WriteLine("MfpStandIn: " + e.Message);
            Console.Error.WriteLine(Usage);
            return 2;
        }

        using var mfp = new Mfp(settings);
        try { mfp.Start(); }
        catch (SocketException e)
        {
            Console.Error.WriteLine($"MfpStandIn: cannot listen on {settings.Address}: {e.Message}");
            return 1;
        }
        Console.WriteLine($"MfpStandIn (a stand-in MFP, not a device): description {mfp.DeviceDescriptionUrl}, OpenAPI {mfp.OpenApiUrl}, " +
                          $"admin password '{settings.AdminPassword}'" +
                          (string.IsNullOrEmpty(settings.OpenApiUserName) ? ", no OpenAPI user" : $", OpenAPI user '{settings.OpenApiUserName}'") +
                          (settings.Ssdp ? $", SSDP on (MAC {mfp.MacAddress})" : "") +
                          "; Ctrl+C or SIGTERM stops it");

        using var stop = new ManualResetEventSlim();
        using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
        using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
        stop.Wait();
        Console.WriteLine("MfpStandIn: stopping");
        return 0;
    }
}
