/*
 * Keeps one SoapServer per listening port in a synchronized list, and each server holds the
 * DevReqDat registrations for its port, keyed by device IP address and message name.
 * AddDevReqCallback finds the server for a port or creates one, and CreateDevReqServer starts that
 * server's listener threads. DelDevReqCallback removes a registration and disposes the server once
 * its list is empty. Timeouts, host address and SSL settings are copied into a server only when it
 * is created, so they must be set before the first registration on a port.
 * CallbackDevRequestObject runs an application handler under a shared sync object, records the
 * response or a failure status, stops the timeout timer and pulses any waiter.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.Common;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.Common.Util;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{


	/// <summary>
	/// <br>[Overview of Class]</br>
	/// <br>Manage DeviceRequest Server (SOAP)</br>
	/// </summary>
	public class DevReqManager : IDisposable
	{
		///<summary>Default value of CallbackTimeout[msec]</summary>
		public const int DEFAULT_CALLBACK_TIMEOUT = 5000;
		///<summary>Default value of KeepAliveTimeout</summary>
		public const int DEFAULT_KEEPALIVE_TIMEOUT = 10000;
		/// <summary>
		/// Path loaded in CreateDevReqServer when m_IsSSL is true. It is handled one way for PEM
		/// files and another way for other files.
		/// </summary>
		private string m_CertificateFile;
		/// <summary>
		/// Filled from DnsUtil in the constructor and replaced only by an address that
		/// IPAddress.Parse accepts. It is copied into each new server and used as the logging
		/// context.
		/// </summary>
		private string m_HostIpAddr;
		private bool m_IsSSL;
		/// <summary>
		/// Copied into each server at creation, so a later change does not reach servers that are
		/// already running.
		/// </summary>
		private int m_KeepAliveTimeout;
		/// <summary>Log output class object</summary>
		private LoggingAbstract m_Log;
		///<summary>Serverlist for each port</summary>
		private ArrayList m_ServerList = ArrayList.Synchronized(new ArrayList());
		/// <summary>
		/// Milliseconds, 5000 by default. Like the keep-alive value, it applies only to servers
		/// created after it is set.
		/// </summary>
		private int m_CallbackTimeout = DEFAULT_CALLBACK_TIMEOUT;
		/// <summary>
		/// Records the port of the most recently created server.
		/// </summary>
		private int m_LastListenPort;
		//Constructor
		/// <summary>
		/// <br>[Function] DevReqManager class Constructor</br>
		/// </summary>
		public DevReqManager()
		{
			// m_Log is still null here, because no setter can run before the constructor, so the
			// address lookup gets no logger.
			m_HostIpAddr = DnsUtil.GetOwnIPAddress(null, m_Log);
			m_KeepAliveTimeout = DEFAULT_KEEPALIVE_TIMEOUT;
		}

		/// <summary>
		/// <br>[Function] Register the callback corresponding to N-message</br>
		/// </ summary>
		/// < param name = "messageName"> N-Message Name </ param>
		/// < param name = "callback"> Callback </ param>
		/// < param name = "listenPort"> Listening port number </ param>
		public void AddDevReqCallback(string messageName, Object callback, Int32 listenPort)
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> public void AddDevReqCallback(string messageName, object callback, int listenPort)");
				m_Log.Debug(m_HostIpAddr, "DevReqManager.AddDevReqCallback() messageName " + ((messageName == null) ? "null" : "[" + messageName + "]"));
				m_Log.Debug(m_HostIpAddr, "DevReqManager.AddDevReqCallback() callback " + ((callback == null) ? "null" : "[not null]"));
				m_Log.Debug(m_HostIpAddr, "DevReqManager.AddDevReqCallback() listenPort [" + listenPort.ToString() + "]");
			}
			try
			{
				// The port-only overload registers under the placeholder address "NOT_SELECT". Its
				// entry therefore counts as a duplicate, or gets removed, only through calls that
				// pass the same placeholder, such as the port-only DelDevReqCallback.
				DeviceNetDescription deviceInfo = new DeviceNetDescription();
				deviceInfo.IPAddress = "NOT_SELECT";
				AddDevReqCallback(messageName, callback, deviceInfo, listenPort);
			}
			catch (SdkException)
			{
				// SdkException passes through unchanged. Any other exception is logged as fatal
				// and wrapped in a new SdkException.
				throw;
			}
			catch (Exception e)
			{
				if (m_Log != null)
				{
					m_Log.Fatal(m_HostIpAddr, "DevReqManager.AddDevReqCallback() catch Exception", e);
				}
				throw new SdkException("DevReqManager.AddDevReqCallback() Catch Exception", e);
			}
			finally
			{
				if (m_Log != null)
				{
					m_Log.Trace(m_HostIpAddr, "<- public void AddDevReqCallback(string messageName, object callback, int listenPort)");
				}
			}
		}
		/// <summary>
		/// <br> [Function] Register the callback corresponding to N-message </br>
		/// </ summary>
		/// < param name = "messageName"> N-Message Name </ param>
		/// < param name = "callback"> Callback </ param>
		/// < param name = "deviceInfo"> device Information </ param>
		/// < param name = "listenPort"> listen Port </ param>
		public void AddDevReqCallback(string messageName, Object callback, DeviceNetDescription deviceInfo, Int32 listenPort)
		{
			if (m_Log != null)
			{
				m_Log.Trace(deviceInfo.IPAddress, "-> public void AddDevReqCallback(string messageName, object callback, DeviceNetDescription  deviceInfo, int listenPort)");
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.AddDevReqCallback() messageName " + ((messageName == null) ? "null" : "[" + messageName + "]"));
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.AddDevReqCallback() callback " + ((callback == null) ? "null" : "[not null]"));
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.AddDevReqCallback() deviceInfo " + ((deviceInfo == null) ? "null" : "[" + deviceInfo.IPAddress + "]"));
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.AddDevReqCallback() listenPort [" + listenPort.ToString() + "]");
			}
			try
			{
				//ScopeId Deletion
				int ix = deviceInfo.IPAddress.IndexOf("%");
				// Strips an IPv6 scope id so stored addresses compare equal. For example,
				// "[fe80::1%3]" is cut to "[fe80::1" and then loses its leading bracket, giving
				// "fe80::1". An address without '%' is left as it is, brackets included. The
				// caller's deviceInfo object itself is changed.
				if (ix != -1)
				{
					deviceInfo.IPAddress = deviceInfo.IPAddress.Substring(0, ix);
					if (deviceInfo.IPAddress[0] == '[')
					{
						deviceInfo.IPAddress = deviceInfo.IPAddress.Substring(1, deviceInfo.IPAddress.Length - 1);
					}
				}

				// The whole find-or-create runs under the list lock, so two concurrent
				// registrations on a new port cannot create two servers.
				lock (m_ServerList.SyncRoot)
				{
					foreach (SoapServer server in m_ServerList)
					{
						// At most one server exists per port, and the first match ends the search.
						if (server.ListeningPort == listenPort)
						{
							foreach (DevReqDat devreqinfo in server.DevReqList)
							{
								// The same message name for the same address on the same port is
								// rejected with SdkException. The same message for another
								// address, or on another port, is accepted.
								if (devreqinfo.DeviceInfo.IPAddress == deviceInfo.IPAddress && devreqinfo.DevReqMessage == messageName)
								{
									if (m_Log != null)
									{
										m_Log.Fatal(deviceInfo.IPAddress, "DevReqManager.AddDevReqCallback() Already Regist:" + devreqinfo.DeviceInfo.IPAddress + ":" + devreqinfo.ListeningPort.ToString());
									}
									throw new SdkException("DevReqManager.AddDevReqCallback() Already Regist:" + devreqinfo.DeviceInfo.IPAddress + ":" + devreqinfo.ListeningPort.ToString());
								}
							}
							// Appended to the existing server, and the early return skips server
							// creation.
							server.DevReqList.Add(new DevReqDat(messageName, callback, deviceInfo, listenPort));

							if (m_Log != null)
							{
								m_Log.Trace(deviceInfo.IPAddress, "DevReqList = " + server.DevReqList.Count);
							}
							return;
						}
					}
					if (m_Log != null)
					{
						m_Log.Trace(deviceInfo.IPAddress, "Create new DevReqServer");
					}
					// Runs while the lock is held, so other registrations, deletions and setters
					// wait through the thread-start sleeps in CreateDevReqServer, which total
					// about one to two seconds.
					SoapServer serverAdd = CreateDevReqServer(listenPort);

					m_LastListenPort = listenPort;
					// The server joins the list before its first registration is added. Both steps
					// happen inside the same lock.
					m_ServerList.Add(serverAdd);
					serverAdd.DevReqList.Add(new DevReqDat(messageName, callback, deviceInfo, listenPort));
				}
			}
			catch (SdkException)
			{
				throw;
			}
			catch (Exception e)
			{
				if (m_Log != null)
				{
					m_Log.Info(deviceInfo.IPAddress, e.StackTrace);
					m_Log.Fatal(m_HostIpAddr, "DevReqManager.AddDevReqCallback() catch Exception", e);
				}
				throw new SdkException("DevReqManager.AddDevReqCallback() Catch Exception", e);
			}
			finally
			{
				if (m_Log != null)
				{
					m_Log.Trace(deviceInfo.IPAddress, "<- public void AddDevReqCallback(string messageName, object callback, DeviceNetDescription  deviceInfo,int listenPort)");
				}
			}
		}
		/// <summary>
		/// Copies the current manager settings into a new SoapServer, loads the certificate if SSL
		/// is on, and starts listener threads. Which threads start depends on IPv6 support and the
		/// operating system.
		/// </summary>
		private SoapServer CreateDevReqServer(Int32 listenPort)
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> private void CreateDevReqServer(int listenPort)");
				m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() listenPort [" + listenPort.ToString() + "]");
			}
			SoapServer soapServer = new SoapServer(listenPort);
			try
			{
				soapServer.Log = m_Log;
				soapServer.CallbackTimeout = m_CallbackTimeout;
				soapServer.KeepAliveTimeout = m_KeepAliveTimeout;
				soapServer.HostIpAddr = m_HostIpAddr;
				if (m_IsSSL)
				{
					// For a PEM file, the certificate is loaded first and a private key generated
					// from the same file is attached to it. Any other file is passed straight to
					// X509Certificate2 together with the password argument shown.
					if (SSLCertificateUtility.IsPemFile(m_CertificateFile))
					{
						soapServer.Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(m_CertificateFile);
						soapServer.Certificate = SSLCertificateUtility.AttachPrivateKey(soapServer.Certificate, SSLCertificateUtility.GeneratePrivateKey(m_CertificateFile, m_Log));
					}
					else
					{
						soapServer.Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(m_CertificateFile, "");
					}
				}
				// Three paths exist. With IPv6 on Linux or Darwin, only the IPv6 thread starts,
				// followed by a 1000 ms wait. With IPv6 on any other OS, logged as Windows, the
				// IPv4 thread starts and then the IPv6 thread, with a 500 ms wait after each.
				// Without IPv6, only the IPv4 thread starts, followed by a 1000 ms wait.
				if (Socket.OSSupportsIPv6)
				{
					if (OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Linux ||
						OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Darwin)
					{
						if (m_Log != null)
						{
							m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() OperatingSystemCheck Linux or Darwin");
						}
						// Background threads do not keep the process alive after the foreground
						// threads end.
						soapServer.ServerIPv6 = new Thread(new ThreadStart(soapServer.DevReqServerIPv6Thread));
						soapServer.ServerIPv6.IsBackground = true;
						soapServer.ServerIPv6.Start();
						Thread.Sleep(1000);
						if (m_Log != null)
						{
							m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() IPv6thread started");
						}
						return soapServer;
					}

					if (m_Log != null)
					{
						m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() OperatingSystemCheck Windows");
					}
					soapServer.Server = new Thread(new ThreadStart(soapServer.DevReqServerThread));
					soapServer.Server.IsBackground = true;
					soapServer.Server.Start();
					if (m_Log != null)
					{
						m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() IPv4thread started");
					}
					Thread.Sleep(500);

					soapServer.ServerIPv6 = new Thread(new ThreadStart(soapServer.DevReqServerIPv6Thread));
					soapServer.ServerIPv6.IsBackground = true;
					soapServer.ServerIPv6.Start();
					Thread.Sleep(500);
					if (m_Log != null)
					{
						m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() IPv6thread started");
					}

					return soapServer;
				}

				if (m_Log != null)
				{
					m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() IPv6 is not supported");
				}
				soapServer.Server = new Thread(new ThreadStart(soapServer.DevReqServerThread));
				soapServer.Server.IsBackground = true;
				soapServer.Server.Start();
				Thread.Sleep(1000);
				if (m_Log != null)
				{
					m_Log.Debug(m_HostIpAddr, "DevReqManager.CreateDevReqServer() IPv4thread started");
				}
				return soapServer;

			}
			catch (ThreadAbortException)
			{
				if (m_Log != null)
				{
					m_Log.Info(m_HostIpAddr, "DevReqServerThread() Aborted");
				}
			}
			finally
			{
				if (m_Log != null)
				{
					m_Log.Trace(m_HostIpAddr, "<- private void CreateDevReqServer(int listenPort)");
				}
			}
			return soapServer;
		}
		/// <summary>
		/// <br> [Function] Remove the registration of N-message callback </br>
		/// </ summary>
		/// < param name = "messageName"> N-Message Name </ param>
		/// < param name = "listenPort"> listen Port </ param>

		public void DelDevReqCallback(string messageName, Int32 listenPort)
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> public void DelDevReqCallback(string DevReqMessage, int listenPort)");
				m_Log.Debug(m_HostIpAddr, "DevReqManager.DelDevReqCallback() messageName " + ((messageName == null) ? "null" : "[" + messageName + "]"));
				m_Log.Debug(m_HostIpAddr, "DevReqManager.DelDevReqCallback() listenPort [" + listenPort.ToString() + "]");
			}
			try
			{
				// Uses the same "NOT_SELECT" placeholder as the port-only AddDevReqCallback, so it
				// targets the registrations made through that overload.
				DeviceNetDescription deviceInfo = new DeviceNetDescription();
				deviceInfo.IPAddress = "NOT_SELECT";
				DelDevReqCallback(messageName, deviceInfo, listenPort);
			}
			catch
			{
				throw;
			}
			finally
			{
				if (m_Log != null)
				{
					m_Log.Trace(m_HostIpAddr, "<- public void DelDevReqCallback(string DevReqMessage, int listenPort)");
				}
			}
		}

		/// <summary>
		/// <br> [Function] Remove the registration of N-message callback for a device </br>
		/// </summary>
		/// <param name="messageName"> N-message name </param>
		/// <param name="deviceInfo"> device Information </param>
		/// <param name="listenPort"> listen Port </param>
		public void DelDevReqCallback(string messageName, DeviceNetDescription deviceInfo, Int32 listenPort)
		{
			if (m_Log != null)
			{
				m_Log.Trace(deviceInfo.IPAddress, "-> public void DelDevReqCallback(string messageName, DeviceNetDescription  deviceInfo, int listenPort)");
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.DelDevReqCallback() messageName " + ((messageName == null) ? "null" : "[" + messageName + "]"));
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.DelDevReqCallback() deviceInfo " + ((deviceInfo == null) ? "null" : "[" + deviceInfo.ToString() + "]"));
				m_Log.Debug(deviceInfo.IPAddress, "DevReqManager.DelDevReqCallback() listenPort [" + listenPort.ToString() + "]");
			}
			try
			{
				// When no server listens on the port, or no registration matches, the method
				// returns without error and changes nothing.
				lock (m_ServerList.SyncRoot)
				{
					foreach (SoapServer server in m_ServerList)
					{
						if (server.ListeningPort == listenPort)
						{
							foreach (DevReqDat devreqinfo in server.DevReqList)
							{
								// Only the first match is removed. The break is needed because
								// changing DevReqList and then continuing the foreach would
								// invalidate its enumerator.
								if (devreqinfo.DeviceInfo.IPAddress == deviceInfo.IPAddress && devreqinfo.DevReqMessage == messageName)
								{
									server.DevReqList.Remove(devreqinfo);
									break;
								}
							}

							if (m_Log != null)
							{
								m_Log.Trace(deviceInfo.IPAddress, "DevReqList = " + server.DevReqList.Count.ToString());
							}
							// A server left with no registrations is disposed and taken out of
							// m_ServerList. The return comes straight after, so the outer
							// enumerator is never advanced over the changed list.
							if (server.DevReqList.Count == 0)
							{
								server.Dispose();
								m_ServerList.Remove(server);
							}
							return;
						}
					}
				}
			}
			catch (SdkException)
			{
				throw;
			}
			catch (Exception e)
			{
				if (m_Log != null)
				{
					m_Log.Fatal(m_HostIpAddr, "DevReqManager.DelDevReqCallback() catch Exception", e);
				}
				throw new SdkException("DevReqManager.DelDevReqCallback() Catch Exception", e);
			}
			finally
			{
				if (m_Log != null)
				{
					m_Log.Trace(deviceInfo.IPAddress, "<- public void DelDevReqCallback(string messageName, DeviceNetDescription  deviceInfo,int listenPort)");
				}
			}
		}

		/// <summary>
		/// Disposes each server under the list lock. The list itself is not cleared.
		/// </summary>
		public void Dispose()
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> public void Dispose()");
			}
			lock (m_ServerList.SyncRoot)
			{
				foreach (SoapServer server in m_ServerList)
				{
					server.Dispose();
				}
			}
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "<- public void Dispose()");
			}
		}

		//ReceiveTimeOutSetting
		public void SetCallBackTimeout(int timeout)
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> public void SetCallBackTimeout(int timeout)");
				m_Log.Debug(m_HostIpAddr, "DevReqManager.SetCallBackTimeout set [" + timeout.ToString() + "]");
			}
			// Taken under the same lock as server creation, so a server being created sees either
			// the old value or the new one.
			lock (m_ServerList.SyncRoot)
			{
				m_CallbackTimeout = timeout;
			}
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "<- public void SetCallBackTimeout(int timeout)");
			}
		}

		/// <summary>
		/// <br>Function description</br>
		/// <br>Set the IP address of the own host</br>
		/// </summary>
		/// <param name="ipaddr">IP address of your device</param>
		public void SetHostIpAddr(string ipaddr)
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "-> public void SetHostIpAddr(string ipaddr)");
				m_Log.Debug(m_HostIpAddr, "DevReqManager.SetHostIpAddr set " + ((ipaddr == null) ? "null" : "[" + ipaddr + "]"));
			}
			lock (m_ServerList.SyncRoot)
			{
				try
				{
					IPAddress.Parse(ipaddr);
					m_HostIpAddr = ipaddr;
				}
				catch (Exception e)
				{
					if (m_Log != null)
					{
						m_Log.Fatal(m_HostIpAddr, "DevReqManager.SetHostIpAddr() catch Exception", e);
					}
					throw new SdkException("DevReqManager.SetHostIpAddr() Catch Exception", e);
				}
			}
			if (m_Log != null)
			{
				m_Log.Trace(m_HostIpAddr, "<- public void SetHostIpAddr(string ipaddr)");
			}
		}

		/// <summary>
		/// Unlike the other setters, this one writes no trace log. It affects only servers created
		/// afterwards.
		/// </summary>
		public void SetKeepAliveTimeout(int timeout)
		{
			lock (m_ServerList.SyncRoot)
			{
				m_KeepAliveTimeout = timeout;
			}
		}

		/// <summary>
		/// <br>Certificate file used for SSL</br>
		/// </summary>
		public string CertificateFile
		{
			// Write-only. It is read only when a server is created with IsSSL true.
			set
			{
				lock (m_ServerList.SyncRoot)
				{
					if (m_Log != null)
					{
						m_Log.Trace(m_HostIpAddr, "DevReqManager.CertificateFile set " + ((value == null) ? "null" : "[" + value + "]"));
					}
					m_CertificateFile = value;
				}
			}
		}

		/// <summary>
		/// <br>Whether SSL is used</br>
		/// </summary>
		public bool IsSSL
		{
			get
			{
				if (m_Log != null)
				{
					m_Log.Trace(m_HostIpAddr, "DevReqManager.IsSSL get [" + m_IsSSL.ToString() + "]");
				}
				return m_IsSSL;
			}
			set
			{
				if (m_Log != null)
				{
					m_Log.Trace(m_HostIpAddr, "DevReqManager.IsSSL set [" + value.ToString() + "]");
				}
				lock (m_ServerList.SyncRoot)
				{
					m_IsSSL = value;
				}
			}
		}

		/// <summary>
		/// <br>Log output class object</br>
		/// </summary>
		public LoggingAbstract Log
		{
			get
			{
				return m_Log;
			}
			// This setter takes no lock. Set it before the first registration so that new servers
			// receive the logger.
			set
			{
				m_Log = value;
			}
		}
	}
	/// <summary>
	/// Class that calls the callback function registered by Post method (internal to the namespace)
	/// </summary>
	internal class CallbackDevRequestObject : IDisposable
	{
		protected string m_ClientIpAddress;
		/// <summary>
		/// A private event that holds m_EventHander only while one CallbackDevRequest call runs.
		/// </summary>
		private event DevReqHandler m_EventDevRequest;
		private DevReqHandler m_EventHander;
		protected DevReqCallbackArg m_EventArgs;
		protected DevResArg m_DevResponse;
		protected LoggingAbstract m_Log;
		/// <summary>
		/// Shared with the thread that waits for the callback. CallbackDevRequest holds it for the
		/// whole handler call and pulses it at the end.
		/// </summary>
		protected object m_SyncObject;
		/// <summary>
		/// Disposed as soon as the callback finishes, whatever the outcome, and again in Dispose.
		/// Disposing a System.Threading.Timer more than once is allowed.
		/// </summary>
		protected Timer m_TimeoutTimer;

		// Constructor
		public CallbackDevRequestObject(LoggingAbstract log, DevReqCallbackArg eventArgs, DevReqHandler eventHander, Timer timer, Object syncObject)
		{
			m_Log = log;
			// eventArgs and its DeviceInfo must not be null, because the address is read here.
			m_ClientIpAddress = eventArgs.DeviceInfo.IPAddress;
			m_EventArgs = eventArgs;
			m_EventHander = eventHander;
			m_TimeoutTimer = timer;
			m_SyncObject = syncObject;
		}
		/// <summary>
		/// Invoke method that calls the callback function registered by DevReq method
		/// </summary>
		public void CallbackDevRequest()
		{
			if (m_Log != null)
			{
				m_Log.Trace(m_ClientIpAddress, "-> private void CallbackDevRequest()");
			}
			// Created before the lock, so DevResponse is non-null once a call has begun, even when
			// the handler throws.
			m_DevResponse = new DevResArg();
			lock (m_SyncObject)
			{
				try
				{

					m_EventDevRequest += m_EventHander;

					if (m_Log != null)
					{
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.SocketHandle + "\t" + m_EventArgs.OpenAPIMsgName + "\tDelegate to App");
						m_Log.Info(m_ClientIpAddress, "DevRequest.CallbackDevRequest() DevReqEvent call");
					}

					// The handler receives the handler delegate itself as the sender argument. Its
					// return value becomes the response, and Status is left untouched on success.
					m_DevResponse.Response = m_EventDevRequest(m_EventHander, m_EventArgs);
					if (m_Log != null)
					{
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.SocketHandle + "\t" + m_EventArgs.OpenAPIMsgName + "\tReturn from App");
					}
					// Reached only when the handler returns normally.
					m_EventDevRequest -= m_EventHander;
				}
				catch (ThreadAbortException e)
				{
					if (m_Log != null)
					{
						m_Log.Error(m_ClientIpAddress, "Timeout.", e);
					}
					m_DevResponse.Status = DevResArg.StatusType.TIMEOUT;
				}
				catch (Exception e)
				{
					if (m_Log != null)
					{
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.OpenAPIMsgName, e);
						m_Log.Error(m_ClientIpAddress, "DevRequest.CallbackDevRequest() catch Exception", e);
					}
					// Any other handler exception becomes the EXCEPTIOIN status. Response then
					// stays at its value from the new DevResArg.
					m_DevResponse.Status = DevResArg.StatusType.EXCEPTIOIN;
				}
				finally
				{
					// Timoutタイマーを止める
					if (m_TimeoutTimer != null)
					{
						m_TimeoutTimer.Dispose();
					}

					if (m_Log != null)
					{
						m_Log.Info(m_ClientIpAddress, "DevRequest.CallbackDevRequest() Timer dispose");
					}

					if (m_SyncObject != null)
					{
						// Wakes one thread waiting on the sync object. This runs inside the
						// finally, still within the lock, as Monitor.Pulse requires.
						Monitor.Pulse(m_SyncObject);
					}

					if (m_Log != null)
					{
						m_Log.Trace(m_ClientIpAddress, "<- private void CallbackDevRequest()");
					}
				}
			}
		}

		/// <summary>
		/// Closes a stream attached to the response and then clears the reference, so a second
		/// Dispose does not close it again.
		/// </summary>
		public void Dispose()
		{
			if (m_TimeoutTimer != null)
			{
				m_TimeoutTimer.Dispose();
			}
			if (m_DevResponse != null && m_DevResponse.Response != null && m_DevResponse.Response.AttachStream != null)
			{
				m_DevResponse.Response.AttachStream.Close();
				m_DevResponse.Response.AttachStream = null;
			}
		}

		/// <summary>
		/// <br>[Overview of Property]</br>
		/// <br>Return value of DEVRequest</br>
		/// <br>(Read only)</br>
		/// </summary>
		public DevResArg DevResponse
		{
			// Null until CallbackDevRequest has started.
			get
			{
				return m_DevResponse;
			}
		}
	}
}
