using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS;
using MfpStandIn;

namespace BrowserLauncher.Tests;

/// <summary>UPnP device search and advertise/bye-bye monitoring against stand-in MFPs answering SSDP (127.0.0.40-42).</summary>
public class DeviceSearchTests
{
    static readonly TimeSpan Bound = TimeSpan.FromSeconds(20);

    static Mfp StartMfp(string address)
    {
        var mfp = new Mfp(new MfpSettings { Address = address, OpenApiPort = 0, Ssdp = true, SsdpAliveInterval = TimeSpan.FromMilliseconds(500), Log = null });
        mfp.Start();
        return mfp;
    }

    /// <summary>
    /// Protocol 1 selects UPnP; below, Protocol 2 takes an SnmpSetting and Protocol 3 is refused
    /// with error code 4.
    /// </summary>
    static SearchDeviceSetting Upnp(int timeout) => new() { Protocol = 1, UpnpSetting = new UpnpSetting { Timeout = timeout } };

    [Fact]
    public void SearchReportsTheStandInThenEnds()
    {
        using var mfp = StartMfp("127.0.0.40");
        var events = new BlockingCollection<SearchDeviceEventArgs>();
        var manager = new SearchDeviceManager();
        manager.EventSearchDevice += (_, e) => events.Add(e);

        Assert.Equal("1", manager.SearchDevice(Upnp(5000)).ResultStatusInfo);
        Assert.True(manager.IsSearchRunning());
        var found = new List<SearchDeviceEventArgs>();
        // Events are collected until one has EndFlg set, and each take waits at most Bound; Single
        // then demands exactly one device event besides the end event.
        while (found.LastOrDefault()?.EndFlg != true)
        {
            Assert.True(events.TryTake(out var e, Bound), "the search did not end");
            found.Add(e);
        }

        var device = Assert.Single(found, e => !e.EndFlg).SearchDeviceInfo;
        Assert.Equal(("127.0.0.40", "02.00.7F.00.00.28"), (device.IPAddress, device.MacAddress));
        Assert.False(manager.IsSearchRunning());
    }

    [Fact]
    public void SearchRefusesBadSettingsAndASecondSearchAndCancels()
    {
        var manager = new SearchDeviceManager();
        var ended = new ManualResetEventSlim();
        manager.EventSearchDevice += (_, e) => { if (e.EndFlg) ended.Set(); };

        Assert.Throws<SDKLibraryArgumentNullException>(() => manager.SearchDevice(null));
        // The lower-level SearchDevice answers null with error code 2 instead of throwing as the
        // manager does.
        Assert.Equal("2", new SearchDevice(new Mutex()).Search(null).Error.Code);
        Assert.Equal("4", manager.SearchDevice(new SearchDeviceSetting { Protocol = 3 }).Error.Code);
        Assert.Equal("1", manager.SearchDevice(new SearchDeviceSetting { Protocol = 2, SnmpSetting = new SnmpSetting() }).ResultStatusInfo);
        Assert.False(manager.IsSearchRunning()); // SNMP is not implemented: nothing runs
        // An IPv6 start with an IPv4 end fails on the start address, and an IPv6 ping given an
        // IPv4 address fails too; both throw rather than return a status.
        var ping = new SnmpSetting { SearchType = 2, PingSetting = new PingSetting { StartIPAddress = "::1", EndIPAddress = "127.0.0.1" } };
        Assert.Equal("StartIPAddress Error", Assert.Throws<SDKLibraryException>(() => manager.SearchDevice(new SearchDeviceSetting { Protocol = 2, SnmpSetting = ping })).Message);
        var pingV6 = new SnmpSetting { SearchType = 3, PingSettingIPv6 = new PingSettingIPv6 { IPAddress = "127.0.0.1" } };
        Assert.Equal("IPAddress Error", Assert.Throws<SDKLibraryException>(() => manager.SearchDevice(new SearchDeviceSetting { Protocol = 2, SnmpSetting = pingV6 })).Message);
        Assert.False(manager.IsSearchRunning());
        // A negative timeout is still accepted, and the search has to end by itself.
        Assert.Equal("1", manager.SearchDevice(Upnp(-1)).ResultStatusInfo);
        Assert.True(ended.Wait(Bound), "the search with a negative timeout did not end");
        ended.Reset();

        // While one search runs, a second gets status "2" with error code "1"; SearchCancel then
        // ends the first, which still raises its end event.
        Assert.Equal("1", manager.SearchDevice(Upnp(60000)).ResultStatusInfo);
        var second = manager.SearchDevice(Upnp(60000));
        Assert.Equal(("2", "1"), (second.ResultStatusInfo, second.Error.Code));
        manager.SearchCancel();
        Assert.True(ended.Wait(Bound), "the cancelled search did not end");
        Assert.False(manager.IsSearchRunning());
    }

    [Fact]
    public void AdvertiseAndByeByeReportTheStandInUntilStopped()
    {
        var manager = new AdvertiseByeByeManager();
        var advertised = new BlockingCollection<AdvertiseEventArgs>();
        var byeBye = new BlockingCollection<ByeByeEventArgs>();
        manager.EventAdvertise += (_, e) => advertised.Add(e);
        manager.EventByeBye += (_, e) => byeBye.Add(e);
        manager.StartReceiveEventControl();
        try
        {
            var mfp = StartMfp("127.0.0.41");
            Assert.True(advertised.TryTake(out var alive, Bound), "no advertise");
            Assert.Equal(("127.0.0.41", "02.00.7F.00.00.29", mfp.DeviceDescriptionUrl),
                         (alive.SearchDeviceInfo.IPAddress, alive.SearchDeviceInfo.MacAddress, alive.DeviceDescriptionURI));
            // A foreign NOTIFY whose USN is too short for a MAC is sent to the group while
            // monitoring runs; the bye-bye below must still be reported after it.
            using (var other = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) // a USN too short to hold a MAC address
                other.Send(Encoding.ASCII.GetBytes("NOTIFY * HTTP/1.1\r\nNTS: ssdp:alive\r\nNT: http://www.dradevio.com/service/OpenAPI-2-0\r\nUSN: uuid:1234-5678::x\r\n\r\n"),
                           new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900));
            mfp.Dispose();
            Assert.True(byeBye.TryTake(out var bye, Bound), "no bye-bye");
            Assert.Equal(("127.0.0.41", "02.00.7F.00.00.29"), (bye.SearchDeviceInfo.IPAddress, bye.SearchDeviceInfo.MacAddress));
        }
        finally { manager.StopReceiveEventControl(); }

        using var later = StartMfp("127.0.0.42");
        Thread.Sleep(4000); // an advertise is reported 2-3 s after it arrives
        Assert.DoesNotContain(advertised, e => e.SearchDeviceInfo.IPAddress == "127.0.0.42");
    }

    [Fact]
    public void IPv6MonitoringThatCannotBindLeavesTheProcessRunning()
    {
        // The blocker holds IPv6 UDP 1900 without dual mode, so the monitor's own bind on that
        // port can fail; Recieve still returns true, and its thread must end by itself.
        using var blocker = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp) { DualMode = false };
        blocker.Bind(new IPEndPoint(IPAddress.IPv6Any, 1900));
        var monitor = new AdvertiseByeByeV6();
        monitor.AdvertiseCallback += (_, _) => 1;
        Assert.True(monitor.Recieve());
        Assert.True(SpinWait.SpinUntil(() => !monitor.IsRecieveRunning(), Bound), "the receive thread did not end");
    }

    [Fact]
    public void SearchAndSearchV6AtOnceKeepTheirDevices()
    {
        using var mfp = StartMfp("127.0.0.43");
        var upnp = new Upnp();
        var found = new ManualResetEventSlim();
        upnp.SearchCallback += (_, _) => { found.Set(); return 1; };

        // The IPv6 search is started as soon as the IPv4 one reports the device, which can be
        // before the IPv4 timeout, so both may run at once; afterwards the list must still hold
        // the IPv4 device.
        Assert.True(upnp.Search(4, 2000, true)); // one M-SEARCH answered before the timeout
        Assert.True(found.Wait(Bound), "no device found");
        Assert.True(upnp.SearchV6(4, 500, true));
        Assert.True(SpinWait.SpinUntil(() => !upnp.IsSearchRunning(), Bound), "the searches did not end");
        Assert.Contains(upnp.GetDeviceList, d => d.IPAddress == "127.0.0.43");
    }

    [Fact]
    public void SettingsCloneAndCompareEveryField()
    {
        // Clone must copy both flags, and Equals must tell apart settings that differ in only one
        // of them.
        var upnp = new UpnpSetting { IsIPv6 = true, IsSiteLocal = true };
        Assert.Equal((true, true), (upnp.Clone().IsIPv6, upnp.Clone().IsSiteLocal));
        Assert.False(upnp.Equals(new UpnpSetting { IsIPv6 = true }));
        Assert.False(upnp.Equals(new UpnpSetting { IsSiteLocal = true }));

        Assert.Equal("http://127.0.0.40/", new SearchDeviceInfo { DeviceDescriptionURL = "http://127.0.0.40/" }.Clone().DeviceDescriptionURL);
        var broadcast = new BroadcastSetting { BroadcastList = ["127.255.255.255"] };
        Assert.True(broadcast.Equals(broadcast.Clone()));
    }

    [Fact]
    public void SsdpValuesAreReadWhole()
    {
        // The value after "NTS:" with no space is read whole, including its own colon;
        // UrlToIpaddress drops the scheme, port and path.
        Assert.Equal("SSDP:ALIVE", HttpMethods.GetTagValue("NTS", "NOTIFY * HTTP/1.1\r\nNTS:SSDP:ALIVE\r\n\r\n")); // no space after the colon
        Assert.Equal("127.0.0.40", HttpMethods.UrlToIpaddress("http://127.0.0.40:80/OpenAPI/DeviceDescription/"));
    }
}
