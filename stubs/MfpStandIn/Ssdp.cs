// SSDP for the stand-in MFP (on when MfpSettings.Ssdp is set; Mfp.Start()/Stop() start and stop it):
//   an M-SEARCH to 239.255.255.250:1900 whose ST is .../OpenAPI-2-0 or -3-0 gets a unicast reply
//   (ST, USN uuid:...-<MAC>::<ST>, LOCATION of the device description), sent from the stand-in's address;
//   NOTIFY ssdp:alive is multicast on start (and every SsdpAliveInterval when set), ssdp:byebye on stop.
// Port 1900 is bound with ReuseAddress, so several stand-ins and the SDK's listener can share it.

using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MfpStandIn;

sealed class Ssdp : IDisposable
{
    public const string ServiceId = "http://www.dradevio.com/service/";
    static readonly string[] SearchTargets = [ServiceId + "OpenAPI-2-0", ServiceId + "OpenAPI-3-0"];
    static readonly IPEndPoint Group = new(IPAddress.Parse("239.255.255.250"), 1900);

    readonly Mfp _mfp;
    readonly Socket _listen = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
    readonly Socket _send = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
    readonly Thread _thread;
    readonly Timer _alive;

    public Ssdp(Mfp mfp)
    {
        _mfp = mfp;
        var address = IPAddress.Parse(mfp.Settings.Address);
        try
        {
            _send.Bind(new IPEndPoint(address, 0));
            _send.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, address.GetAddressBytes());
            _listen.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listen.Bind(new IPEndPoint(IPAddress.Any, Group.Port));
            _listen.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Group.Address, address));
        }
        catch { _listen.Dispose(); _send.Dispose(); throw; }
        _thread = new Thread(Listen) { IsBackground = true, Name = "SSDP " + address };
        _thread.Start();
        _alive = new Timer(_ => Notify("ssdp:alive"), null, TimeSpan.Zero, mfp.Settings.SsdpAliveInterval ?? Timeout.InfiniteTimeSpan);
    }

    /// <summary>uuid:XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX, the last group being the MAC address.</summary>
    string Uuid => "uuid:4D465053-0000-1000-8000-" + _mfp.MacAddress;

    void Listen()
    {
        var buffer = new byte[2048];
        try
        {
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string msg = Encoding.ASCII.GetString(buffer, 0, _listen.ReceiveFrom(buffer, ref from));
                string? st = msg.Split("\r\n").FirstOrDefault(l => l.StartsWith("ST:", StringComparison.OrdinalIgnoreCase))?[3..].Trim();
                if (!msg.StartsWith("M-SEARCH ") || !SearchTargets.Contains(st)) continue;
                Send($"HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=1800\r\nEXT:\r\nLOCATION: {_mfp.DeviceDescriptionUrl}\r\n" +
                     $"SERVER: MfpStandIn\r\nST: {st}\r\nUSN: {Uuid}::{st}\r\n\r\n", from, "M-SEARCH " + st);
            }
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException) { } // closed by Dispose
    }

    // NTS comes before NT, as some devices send it.
    void Notify(string nts)
    {
        foreach (string nt in SearchTargets)
            Send($"NOTIFY * HTTP/1.1\r\nHOST: {Group}\r\nNTS: {nts}\r\nNT: {nt}\r\nUSN: {Uuid}::{nt}\r\n" +
                 $"LOCATION: {_mfp.DeviceDescriptionUrl}\r\nCACHE-CONTROL: max-age=1800\r\nSERVER: MfpStandIn\r\n\r\n", Group, "NOTIFY " + nts);
    }

    void Send(string message, EndPoint to, string note)
    {
        try
        {
            _send.SendTo(Encoding.ASCII.GetBytes(message), to);
            _mfp.Settings.Log?.Invoke($"[{_send.LocalEndPoint}] SSDP {note} -> {to}");
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException)
        {
            _mfp.Settings.Log?.Invoke($"[{_send.LocalEndPoint}] SSDP {note} -> {to} failed: {e.Message}");
        }
    }

    public void Dispose()
    {
        using (var stopped = new ManualResetEvent(false))
            if (_alive.Dispose(stopped)) stopped.WaitOne();
        _listen.Dispose();
        _thread.Join();
        Notify("ssdp:byebye");
        _send.Dispose();
    }
}
