/*
 * Fetches a device description over HTTP and reports the outcome as a ResultStatus. The URL is
 * either built from the target's address or taken verbatim from its UriPath, and the fetch can go
 * through a proxy, with 3000 passed as the third argument to the discovery call. Both
 * GetDeviceDescription overloads share these URL and proxy steps, then wrap the returned
 * document's root in a "root" element when it has another name. One overload deserializes the
 * result into a typed description; the other hands back the XML itself. IPv6Normalize brackets
 * bare IPv6 literals so they can serve as the URL host.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS;
using DiscoveryDeviceDescription = DRADEVIO.OpenAPISDK.BaseLayer.Discovery.DeviceDescription;
using SDKLibraryInvalidOperationException = DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException;
using System.Net;
using System.Net.Sockets;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
    internal class DeviceDescription
    {
		/// <summary>Get a device description capability by the HTTP method.</summary>
        /// <param name="deviceDescriptionSetting">Target information</param>
        /// <param name="deviceDescription">Device description capability</param>
		/// <returns>Result</returns>
		public ResultStatus GetDeviceDescription(DeviceDescriptionSetting deviceDescriptionSetting, ref IF.DeviceDescriptionNS.DeviceDescription deviceDescription)
        {
            ResultStatus returnValue = new ResultStatus();
            string proxy = "";
            string urlString = "";

			// When UriPath is null the URL is built from IPAddress; an explicit UriPath is used
			// unchanged and IPAddress is then ignored.
			if (deviceDescriptionSetting.UriPath == null)
			{
			        urlString = "http://" + IPv6Normalize(deviceDescriptionSetting.IPAddress) + "/OpenAPI/DeviceDescription/";
			}
			else
			{
			        urlString = deviceDescriptionSetting.UriPath;
			}

            // Parameter check
            if (deviceDescriptionSetting.ProxySetting != null && deviceDescriptionSetting.ProxySetting.Enable)
                proxy = deviceDescriptionSetting.ProxySetting.ProxyAddress;

            // The proxy stays an empty string unless a proxy setting exists and is enabled.
            XmlDocument document = DiscoveryDeviceDescription.GetDeviceCapabilityByHttp(proxy, urlString, 3000, DiscoveryDeviceDescription.DEFAULT_USERAGENT);
            if (document != null)
            {
                try
                {
                    IF.DeviceDescriptionNS.DeviceDescription deviceDesc = new IF.DeviceDescriptionNS.DeviceDescription();

                    // Added the following formatting for EWS compatibility.
                    // Eg: To support OpenAPI 2.x, the response messages must have root element( Ex. Response:<root><DeviceDescription>....</DeviceDescription></root>)
                    // The root element starting tag can only be a text string named "root"
                    XmlElement element = document.DocumentElement;
                    // Moving element into newElement detaches it from the document, leaving it
                    // without a document element, so appending newElement makes that the single
                    // new root; a root already named "root" is left alone.
                    if (!element.Name.Equals("root"))
                    {
                        XmlElement newElement = document.CreateElement("root");
                        newElement.AppendChild(element);
                        document.AppendChild(newElement);
                    }
                    // end of formatting


                    deviceDescription = deviceDesc.XmlDeserialize(document.OuterXml);
                    // Status "1" marks success, and deviceDescription now holds the deserialized
                    // result.
                    returnValue.ResultStatusInfo = "1";
                }
                catch
                {
                    // Any exception from wrapping or deserializing is caught here and reported as
                    // status "2" with error code "1"; deviceDescription then keeps the value the
                    // caller passed in.
                    returnValue.ResultStatusInfo = "2";
                    returnValue.Error = new Error();
                    returnValue.Error.Code = "1";
                }
                return returnValue;
            }
            // Reached only when the fetch returned no document: status "2" with error code "2".
            returnValue.ResultStatusInfo = "2";
            returnValue.Error = new Error();
            returnValue.Error.Code = "2";
            return returnValue;
        }

		/// <summary>Get a device description capability by the HTTP method.</summary>
		/// <param name="deviceDescriptionSetting">Target information</param>
		/// <param name="xmlDocument">XML document</param>
		/// <returns>Result</returns>
		public ResultStatus GetDeviceDescription(DeviceDescriptionSetting deviceDescriptionSetting, ref XmlDocument xmlDocument)
        {
            ResultStatus returnValue = new ResultStatus();

            string proxy = "";
            string urlString = "";

			if (deviceDescriptionSetting.UriPath == null)
			{
			        urlString = "http://" + IPv6Normalize(deviceDescriptionSetting.IPAddress) + "/OpenAPI/DeviceDescription/";
			}
			else
			{
			        urlString = deviceDescriptionSetting.UriPath;
			}

            if (deviceDescriptionSetting.ProxySetting != null && deviceDescriptionSetting.ProxySetting.Enable)
                proxy = deviceDescriptionSetting.ProxySetting.ProxyAddress;

            // Unlike the typed overload, the caller's ref argument is overwritten even when the
            // fetch returns null.
            xmlDocument = DiscoveryDeviceDescription.GetDeviceCapabilityByHttp(proxy, urlString, 3000, DiscoveryDeviceDescription.DEFAULT_USERAGENT);

            if (xmlDocument == null)
            {
                returnValue.ResultStatusInfo = "2";
                returnValue.Error = new Error();
                returnValue.Error.Code = "2";
                return returnValue;
            }
            // Added the following formatting for EWS compatibility.
            // Eg: To support OpenAPI 2.x, the response messages must have root element( Ex. Response:<root><DeviceDescription>....</DeviceDescription></root>)
            // The root element starting tag can only be a text string named "root"
            XmlElement element = xmlDocument.DocumentElement;
            // Same wrapping as the typed overload, done in place on the caller's document, so the
            // caller sees the reshaped tree; no exception is caught here.
            if (!element.Name.Equals("root"))
            {
                XmlElement newElement = xmlDocument.CreateElement("root");
                newElement.AppendChild(element);
                xmlDocument.AppendChild(newElement);
            }
            // end of formatting
            returnValue.ResultStatusInfo = "1";
            return returnValue;
        }

        /// <summary>
        /// Parses the text as an IP address, and a FormatException means a host name, which is
        /// returned unchanged. An IPv6 literal such as ::1 becomes [::1]. IPv4 addresses pass
        /// through untouched.
        /// </summary>
        private string IPv6Normalize(string ipOrHostName)
        {
            string returnValue = null;

			bool isNotIPformat = false;
			IPAddress serverIp = null;
			try
			{
				serverIp = IPAddress.Parse(ipOrHostName);
			} 
			catch (FormatException)
			{
				returnValue = ipOrHostName;
				isNotIPformat = true;
			}

			if (isNotIPformat == false)
			{
				if (serverIp.AddressFamily == AddressFamily.InterNetworkV6)
				{
					// Checking the first and last characters keeps an already bracketed address
					// such as [::1] from being wrapped twice.
					if ((ipOrHostName[0] == '[') && (ipOrHostName[ipOrHostName.Length - 1] == ']'))
						returnValue = ipOrHostName;
					else
						returnValue = "[" + ipOrHostName + "]";
				}
				else if (serverIp.AddressFamily == AddressFamily.InterNetwork)
				{
					returnValue = ipOrHostName;
				}
			}

            return returnValue;
        }
    }

}
