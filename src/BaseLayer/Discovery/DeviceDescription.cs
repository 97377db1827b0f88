/*
 * Fetches a device's description XML over HTTP and parses it into an XmlDocument. The three
 * shorter overloads fill in the missing proxy or user agent with null and pass on to the
 * four-argument overload, which does all the work. That overload sets up the request, reads the
 * whole response body into memory, decodes it as UTF-8 and loads it. Network errors are only
 * traced and yield null, while any other failure reaches the caller as an SdkException.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
	/// <summary>
	/// デバイス情報を取得し、設定するを管理するクラスの定義
	/// </summary>
	public class DeviceDescription
	{
		/// <summary>
		/// constructor
		/// </summary>
		public DeviceDescription()
		{
		}

		/// <summary>
		/// URLからデバイス情報XMLを取得する。
		/// </summary>
		/// <param name="url">デバイスのURL</param>
		/// <param name="timeout">タイムアウト時間</param>
		/// <returns>XMLドキュメント</returns>
		public static XmlDocument GetDeviceCapabilityByHttp(string url, int timeout) 
		{
			// Neither a proxy nor a user agent is set, so the request goes out directly and keeps
			// the request's default user agent.
			return GetDeviceCapabilityByHttp(null, url, timeout, null);
		}

		/// <summary>
		/// URLからデバイス情報XMLを取得する。
		/// </summary>
		/// <param name="url">デバイスのURL</param>
		/// <param name="timeout">タイムアウト時間</param>
		/// <param name="userAgent">アクセスするUserAgent</param>
		/// <returns>XMLドキュメント</returns>
		public static XmlDocument GetDeviceCapabilityByHttp(string url, int timeout, string userAgent) 
		{
			// No proxy is used, so the request connects to the device directly.
			return GetDeviceCapabilityByHttp(null, url, timeout, userAgent);
		}

		/// <summary>
		/// URLからデバイス情報XMLを取得する。
		/// </summary>
		/// <param name="proxy">HTTPプロキシアドレス</param>
		/// <param name="url">デバイスのURL</param>
		/// <param name="timeout">タイムアウト時間</param>
		/// <returns>XMLドキュメント</returns>
		public static XmlDocument GetDeviceCapabilityByHttp(string proxy, string url, int timeout) 
		{
			// No user agent is passed, so the request keeps its default one.
			return GetDeviceCapabilityByHttp(proxy, url, timeout, null);
		}

		/// <summary>
		/// URLからデバイス情報XMLを取得する。
		/// </summary>
		/// <param name="proxy">HTTPプロキシアドレス</param>
		/// <param name="url">デバイスのURL</param>
		/// <param name="timeout">タイムアウト時間</param>
		/// <param name="userAgent">アクセスするUserAgent</param>
		/// <returns>XMLドキュメント</returns>
		public static XmlDocument GetDeviceCapabilityByHttp(string proxy, string url, int timeout, string userAgent) 
		{
			// Stays null unless a response is parsed, so a traced WebException ends with this
			// method returning null.
			XmlDocument xmlDevice = null;			//デバイス情報
                        
            try 
			{			
				//サーバーとの通信
				System.Net.HttpWebRequest wReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                // A null or empty proxy sets Proxy to null, which sends the request directly
                // instead of through the system's default proxy.
                if (proxy != null && proxy.Length > 0)
                {
                    wReq.Proxy = new System.Net.WebProxy(proxy);
                }
                else
                {
                    wReq.Proxy = null;
                }

                // A null or empty userAgent leaves the request's user agent as it is.
                if (userAgent != null && userAgent.Length > 0)
                {
                    wReq.UserAgent = userAgent;
                }

                // HttpWebRequest.Timeout is in milliseconds, so 5000 waits five seconds for the
                // response.
                wReq.Timeout = timeout;
                //読み込みが途中で失敗しても、応答を閉じて接続を放す
                using System.Net.HttpWebResponse wRes = (System.Net.HttpWebResponse)wReq.GetResponse();
                
                if (wReq.HaveResponse && wRes != null)
                {
                    //返ってきたストリームを文字列で取得し設定
                    System.IO.Stream wStream = wRes.GetResponseStream();
                    //内容を格納する変数
                    byte[] rBuf = new byte[512];
                    System.IO.MemoryStream wBuf = new System.IO.MemoryStream();
                    // The body is copied in 512-byte chunks until Read returns 0, so a body of any
                    // length ends up whole in wBuf before decoding.
                    int n = wStream.Read(rBuf, 0, 512);
                    string wXml = null;
                    while (0 < n)
                    {
                        wBuf.Write(rBuf, 0, n);
                        n = wStream.Read(rBuf, 0, 512);
                    }
                    wStream.Close();
                    // UTF-8 is used whatever charset the response declares. An empty body leaves
                    // wXml null, LoadXml then fails, and the general catch below turns that into
                    // an SdkException.
                    if (wBuf.Length > 0)
                    {
                        wXml = System.Text.Encoding.UTF8.GetString(wBuf.ToArray());
                    }
                
					xmlDevice = new XmlDocument();
					// With no resolver, external DTDs or entities referenced by the device XML are
					// not fetched.
					xmlDevice.XmlResolver = null;
					xmlDevice.PreserveWhitespace = true;
					xmlDevice.LoadXml(wXml);
				}
				return xmlDevice;
            }
            catch (System.Net.WebException WebExp)
            {
				// Error statuses, timeouts and connection failures arrive as WebException and are
				// only traced; the method then returns null instead of throwing.
				System.Diagnostics.Trace.WriteLine("GetDeviceCapabilityByHttp Error:" + WebExp.Message);
            }
            catch (SdkException)
            {
                // Rethrown unchanged so that the general catch below does not wrap it a second
                // time.
                throw;
            }
			catch(Exception exp)
			{
				throw new SdkException("GetDeviceCapabilityByHttp Error" , exp);
			}
			return xmlDevice;
		}

		/// <summary>
		/// The overloads here do not apply this value; a caller who wants it must pass it as
		/// userAgent.
		/// </summary>
		public static string DEFAULT_USERAGENT = "OpenAPI SDK/2.x";
	}//DeviceDescription
  



}
