/*
 * Splits a raw HTTP message into its start line, a header table and a body, then pulls the SOAP
 * 1.1 Body and any MIME attachment out of that body. Parse must run first. It fills m_hdText and
 * m_Headers and hands the body text and bytes to a ParseBody overload, which fills m_bdText,
 * m_AttachmentStream and m_OpenAPIParameter. The getters only return these fields, while
 * GetOpenAPIVersion and GetFunctionVersion parse m_bdText again as XML. Each ParseBody overload
 * clears the body fields before it starts, so a failed parse leaves nothing from an earlier
 * message.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DM = DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
	/// <summary>
	/// Http message
	/// </summary>
	public class HttpMessage
	{
		/// <summary>
		/// Splitting on both CR and LF turns each CRLF into an empty entry, so for CRLF-terminated
		/// lines the header lines sit at even indexes with blanks between them.
		/// </summary>
		private char[] delimiter = { '\r', '\n' };

		/// <summary>
		/// Http message delimit code
		/// </summary>
		private const string MSG_DELIM = "\r\n\r\n";

		/// <summary>
		/// Only Body and Header elements in this SOAP 1.1 envelope namespace are matched; elements
		/// from any other namespace are not found.
		/// </summary>
		private const string	SOAP_ENV_URL	= "http://schemas.xmlsoap.org/soap/envelope/";   //Soap Envelope namespace

		/// <summary>
		/// http message text
		/// </summary>
		private string m_msgText;

		/// <summary>
		/// http message binary
		/// </summary>
		private byte[] m_msgByte;

		/// <summary>
		/// start line
		/// </summary>
		private string m_stText;

		/// <summary>
		/// header
		/// </summary>
		private string m_hdText;

		/// <summary>
		/// Soap body
		/// </summary>
		private string m_bdText;
		
		/// <summary>
		/// All mime data include SoapMessage
		/// </summary>
		private string m_mmText;

		/// <summary>
		/// Inner XML of the SOAP Body with an XML declaration put in front; it stays null until a
		/// ParseBody call finds a Body element.
		/// </summary>
		private string		m_OpenAPIParameter;

		/// <summary>
		/// Keys are header names as sent, compared case-sensitively, except SOAPAction and
		/// CONTENT-TYPE, which Parse normalises; values keep any space that followed the colon.
		/// </summary>
		public Hashtable		m_Headers;

		/// <summary>
		/// Set by SetMIMEData or by the result of Mime.Dettachments; the three-argument ParseBody
		/// overloads reset it to false.
		/// </summary>
		private bool		m_bMime;
		private Stream		m_AttachmentStream;

		/// <summary>
		/// constructor
		/// </summary>
		public HttpMessage()
		{
			m_bMime			= false;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="textMes"></param>
		/// <param name="byteMes"></param>
		public HttpMessage(string textMes, byte[] byteMes)
		{
			// Parse reads the headers from the text and copies the body from the bytes at the same
			// offset, so both arguments must hold the same message.
			m_msgText = textMes;
			m_msgByte = byteMes;
		}
		
		/// <summary>
		/// Binary file
		/// Memory stream
		/// </summary>
		public Stream	AttachmentStream
		{
			get{return (m_AttachmentStream);}
			set{m_AttachmentStream = value;}
		}

		/// <summary>
		/// Use MIME data or not.
		/// </summary>
		public bool IsMIME
		{
			get{return(m_bMime);}
		}

		/// <summary>
		/// Set MIME data.
		/// </summary>
		/// <param name="bMime"></param>
		public void	SetMIMEData(byte[] bMime)
		{
			m_bMime		= true;
			// The bytes are decoded as ASCII, so any byte above 0x7F becomes '?' in m_mmText.
			m_mmText	= System.Text.Encoding.ASCII.GetString(bMime, 0, bMime.Length);
		}
		/**
		 * Message analysing
		 */
		/// <summary>
		/// Message analysing
		/// </summary>
		public void Parse()
		{
			// Finds the blank line that ends the headers; when the message begins with one, the
			// next blank line is used instead.
			int		indexOfBodyDelim = m_msgText.IndexOf(MSG_DELIM, 0);

			switch(indexOfBodyDelim)
			{
				case 0:
					indexOfBodyDelim  = m_msgText.IndexOf(MSG_DELIM, MSG_DELIM.Length);
					m_hdText          = m_msgText.Substring(MSG_DELIM.Length, indexOfBodyDelim - MSG_DELIM.Length);
					break;

				case -1:
					m_hdText = m_msgText;
					break;

				default:
					m_hdText = m_msgText.Substring(0, indexOfBodyDelim);
					break;
			}

            // Unfolds continued header lines: a line break followed by a space or tab is removed
            // together with that whitespace, so "X: a\r\n b" becomes "X: ab".
            m_hdText = m_hdText.Replace("\r\n ", "");
            m_hdText = m_hdText.Replace("\r\n\t", "");
            m_hdText = m_hdText.Replace("\n ", "");
            m_hdText = m_hdText.Replace("\n\t", "");

			string[] tmpHeaders     = m_hdText.Split(delimiter);

			// The first entry is the request or status line; it is kept apart and never entered
			// into m_Headers.
			m_stText                = tmpHeaders[0];
			m_Headers               = new Hashtable();


			/// tmpHeaders[1] = blank
			/// status setting and content length
			for( int i = 2 ; i < tmpHeaders.Length ; i++ )
			{
				if(tmpHeaders[i].Length > 0)
				{
					// Values that contain colons are rejoined: "Host: a:80" splits into "Host", "
					// a" and "80" and is stored as " a:80".
					string[]    tmpHeader = tmpHeaders[i].Split(new char[] {':'});
					string      tmpStr    = tmpHeader[1];

					for(int j = 2 ; j < tmpHeader.Length ; j++)
					{
						tmpStr += ":" + tmpHeader[j];
					}
					// Only the exact upper-case spelling is renamed, so GetOpenAPIMessageName can
					// find it; Content-Type in any case maps to the single key CONTENT-TYPE.
					if(tmpHeader[0] == "SOAPACTION")
					{
                        tmpHeader[0] = "SOAPAction";
					}
					if(tmpHeader[0].ToUpper() == "CONTENT-TYPE")
					{
						tmpHeader[0] = "CONTENT-TYPE";	//MIME support
					}
					m_Headers[tmpHeader[0]] = tmpStr;
				}
			}		

			// The body text and the body bytes both start after the blank line. Using the
			// character offset as a byte offset lines up only when each header character took one
			// byte.
			string	SoapMsgTxt	= m_msgText.Substring(indexOfBodyDelim + MSG_DELIM.Length);
			byte[]	SoapMsgByte	= new byte[m_msgByte.Length - (indexOfBodyDelim + MSG_DELIM.Length)];
			for(int i = 0; i < SoapMsgByte.Length; i++)
			{
				SoapMsgByte[i]	= m_msgByte[i + (indexOfBodyDelim + MSG_DELIM.Length)];
			}
			string	strHeader;
			string	Boundary;
			strHeader	= "";
			// Used when Content-Type names no boundary.
			Boundary	= "MIME_Boundary";
			if(m_Headers != null)
			{
				strHeader = (string)m_Headers["CONTENT-TYPE"];
			}

			if(strHeader != null && strHeader != "")
			{
				// Searches the upper-cased text but cuts the original, so the boundary keeps its
				// case. For example, multipart/related; boundary="abc"; type=x gives "abc";
				// type=x, which is cut at the semicolon and has its quotes trimmed to give abc.
				int PosBoundary = strHeader.ToUpper().IndexOf("BOUNDARY=");
				if(PosBoundary > -1)
				{
					Boundary = strHeader.Substring(PosBoundary + 9);
					int PosSemicolon = Boundary.IndexOf(";");
					if(PosSemicolon > -1)
					{
						Boundary = Boundary.Substring(0, PosSemicolon);
					}
					Boundary = Boundary.Trim('"');
				}
			}
			ParseBody(SoapMsgTxt, SoapMsgByte, Boundary);
		}

		/// <summary>
		/// Analysing body
		/// </summary>
		/// <param name="strBody"></param>
		public void ParseBody(string strBody)
		{
			ParseBody(strBody, null);
		}

		/// <summary>
		/// Analysing body
		/// </summary>
		/// <param name="strBody"></param>
		/// <param name="byteBody"></param>
		public void	ParseBody(string strBody, byte[] byteBody)
		{
			// Reset first, so an empty or failed parse leaves no data from an earlier message.
			m_bMime					= false;
			m_bdText				= null;
			m_AttachmentStream		= null;
			m_mmText				= null;
			m_OpenAPIParameter		= null;
			string	strContentType;
			string	Boundary;

			strContentType	= "";
			Boundary			= "";
			if(m_Headers != null)
			{
				strContentType = (string)m_Headers["CONTENT-TYPE"];
			}

			if(strContentType != null && strContentType != "")
			{
				// Unlike Parse, this looks for "; BOUNDARY=", which is 11 characters, and does not
				// trim quotes, so a quoted boundary keeps its quotes.
				int PosBoundary = strContentType.ToUpper().IndexOf("; BOUNDARY=");
				if(PosBoundary > -1)
				{
					Boundary = strContentType.Substring(PosBoundary + 11);
					int PosSemicolon = Boundary.IndexOf(";");
					if(PosSemicolon > -1)
					{
						Boundary = Boundary.Substring(0, PosSemicolon);
					}
				}
			}

			//獲取body部分的內容
			try{
				Mime	cMime = new Mime();
				// Dettachments fills the SOAP text, the attachment stream and the full MIME text
				// by reference, and its result sets m_bMime. For a null or empty body it is
				// skipped and m_bdText stays null.
				if (null != strBody && "" != strBody)
				{
					m_bMime = cMime.Dettachments(strBody, byteBody, Boundary, ref m_bdText , ref m_AttachmentStream , ref m_mmText);
				}
				XmlDocument loader	= new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched; preserved
				// whitespace keeps the Body's InnerXml as it was sent.
				loader.XmlResolver = null;
                loader.PreserveWhitespace = true;
				loader.LoadXml(m_bdText);
				// Only the first Body is used; if there is none, m_OpenAPIParameter stays null and
				// no error is raised.
				XmlNodeList nodeList = loader.GetElementsByTagName("Body", SOAP_ENV_URL);
				if(nodeList != null && nodeList.Count > 0)
				{
					m_OpenAPIParameter		= @"<?xml version=""1.0"" encoding=""utf-8""?>" + nodeList[0].InnerXml;
				}
			}catch(Exception exp){
				// Every failure, including one from the MIME split, is rethrown as SdkException
				// that carries whatever SOAP text was found.
				throw  new SdkException("Response message format error. ["+m_bdText+"]",exp);
			}
		}

		/// <summary>
		/// Analysing body
		/// </summary>
		/// <param name="strBody"></param>
		/// <param name="byteBody"></param>
		/// <param name="baundary"></param>
		public void	ParseBody(string strBody, byte[] byteBody, string baundary)
		{
			m_bMime					= false;
			m_bdText				= null;
			m_AttachmentStream		= null;
			m_mmText				= null;
			m_OpenAPIParameter		= null;

			//獲取body部分的內容
			try{
				SdkMime		sdkMime	= new SdkMime();
				// SdkMime finds the SOAP part by its boundary and builds the attachment stream
				// from the raw bytes. m_bMime and m_mmText stay reset here, so IsMIME reports
				// false.
				m_bdText	            = sdkMime.GetOpenAPIMessage(strBody,baundary);
				m_AttachmentStream		= sdkMime.GetMimeStream(strBody, byteBody,baundary);
				XmlDocument loader	= new XmlDocument();
				loader.XmlResolver = null;
                loader.PreserveWhitespace = true;
				loader.LoadXml(m_bdText);
				XmlNodeList nodeList = loader.GetElementsByTagName("Body", SOAP_ENV_URL);
				if(nodeList != null && nodeList.Count > 0)
				{
					m_OpenAPIParameter		= @"<?xml version=""1.0"" encoding=""utf-8""?>" + nodeList[0].InnerXml;
				}
			}catch(Exception exp){
				throw  new SdkException("Response message format error. ["+m_bdText+"]",exp);
			}
		}

		/// <summary>
		/// Analysing body
		/// </summary>
		/// <param name="strBody"></param>
		/// <param name="filePath"></param>
		/// <param name="baundary"></param>
		public void	ParseBody(string strBody, string filePath, string baundary)
		{
			m_bMime					= false;
			m_bdText				= null;
			m_AttachmentStream		= null;
			m_mmText				= null;
			m_OpenAPIParameter		= null;

			//獲取body部分的內容
			try{
				// When a body is present, the attachment stream is built from the file at filePath
				// instead of from the message bytes.
				if(!string.IsNullOrEmpty(strBody))
				{
					SdkMime sdkMime			= new SdkMime();
					m_bdText				= sdkMime.GetOpenAPIMessage(strBody,baundary);
					m_AttachmentStream		= sdkMime.GetMimeStream(filePath,baundary);
				}

				XmlDocument loader	= new XmlDocument();
				loader.XmlResolver = null;
                loader.PreserveWhitespace = true;
				loader.LoadXml(m_bdText);
				XmlNodeList nodeList = loader.GetElementsByTagName("Body", SOAP_ENV_URL);
				if(nodeList != null && nodeList.Count > 0)
				{
					m_OpenAPIParameter		= @"<?xml version=""1.0"" encoding=""utf-8""?>" + nodeList[0].InnerXml;
				}
			}catch(Exception exp){
				throw  new SdkException("Response message format error. ["+m_bdText+"]",exp);
			}
		}

		/// <summary>
		/// Get Http message
		/// </summary>
		/// <returns></returns>
		public string	GetHeader()
		{
			return (m_hdText);
		}

		/// <summary>
		/// Get OpenAPI message name
		/// </summary>
		/// <returns></returns>
		public string GetOpenAPIMessageName()
		{
			// Before Parse has run, m_Headers is null and this line throws.
			string	messageName = (string)(m_Headers["SOAPAction"]);

			// Keeps what follows the last '#' and drops a closing quote, so "urn:svc#GetStatus" in
			// quotes becomes GetStatus. A value with no '#' is returned unchanged.
			Regex	reg = new Regex(".*#([^\"]*)\"?");

			if (messageName != null)
			{
				if (reg.IsMatch(messageName))
				{
					messageName = reg.Replace(messageName, "$1");
				}
			}

			return messageName;
		}

		/// <summary>
		/// Get OpenAPI parameter
		/// </summary>
		/// <returns></returns>
		public string	GetOpenAPIParameter()
		{
			return m_OpenAPIParameter;
		}

		/// <summary>
		/// Get Soap body
		/// </summary>
		/// <returns></returns>
		public string GetSoapBody()
		{
			return m_bdText;
		}

		/// <summary>
		/// Get All MIME data include SoapMessage
		/// </summary>
		/// <returns></returns>
		public string	GetMIME()
		{
			return (m_mmText);
		}

		/// <summary>
		/// Use if not MIME communication
		/// </summary>
		/// <returns></returns>
		public byte[] MakeRequest()
		{
			// Encodes as ASCII, so any character outside ASCII becomes '?'.
			return System.Text.Encoding.ASCII.GetBytes(m_msgText);
		}

		/// <summary>
		/// Use if non MIME communication
		/// </summary>
		public byte[]	MakeResponse()
		{
			return System.Text.Encoding.ASCII.GetBytes(m_msgText);
		}

		/// <summary>
		/// Get MIME responses binary
		/// </summary>
		/// <returns></returns>
		public byte[]	GetMIMEData()
		{
			// m_mmText is set only by SetMIMEData or the two-argument ParseBody; when it is null,
			// GetBytes throws.
			return System.Text.Encoding.ASCII.GetBytes(m_mmText);
		}

		/// <summary>
		/// Get Body
		/// </summary>
		/// <returns></returns>
		public string GetBody()
		{
			return m_OpenAPIParameter;
		}

		/// <summary>
		/// Binary file
		/// FeatchMimeStream
		/// </summary>
		/// <returns></returns>
		public Stream	GetAttachmentStream()
		{
			return (m_AttachmentStream);
		}

		/// <summary>
		/// Get OpenAPI version
		/// </summary>
		/// <returns></returns>
		public DM.ExVersion GetOpenAPIVersion()
		{
			if (m_bdText == null)
			{
				return null;
			}

			// A missing Major or Minor node leaves 0, so an envelope with no version header gives
			// 0.0.
			short ExtraVerMajor = 0;
			short ExtraVerMinor = 0;

			XmlDocument loader	= new XmlDocument();
			loader.XmlResolver = null;
			loader.PreserveWhitespace = true;
			loader.LoadXml(m_bdText);
			XmlNodeList nodeList = loader.GetElementsByTagName("Header", SOAP_ENV_URL);
			XmlNode version;
			XmlNode firstChild;
			XmlNode	MajorNode;
			XmlNode	MinorNode;
			if(nodeList != null && nodeList.Count > 0)
			{
				version		= nodeList[0];
				if(version != null)
				{
					// The path is the SOAP Header, then its first child node, then that node's
					// Version child, then Major and Minor.
					firstChild	= version.FirstChild;
					if(firstChild != null)
					{
						version 	= firstChild["Version"];
						if(version != null)
						{
							MajorNode	= version["Major"];
							if(MajorNode != null)
							{
								try{
									// Text that is not a 16-bit integer, such as 70000, makes the
									// whole result null instead of a partial version.
									ExtraVerMajor = Int16.Parse(MajorNode.InnerText);
								}catch(Exception){
									return null;
								}
							}
							MinorNode	= version["Minor"];
							if(MinorNode != null)
							{
								try{
									ExtraVerMinor = Int16.Parse(MinorNode.InnerText);
								}catch(Exception){
									return null;
								}
							}
						}
					}
				}
			}
			DM.ExVersion exVer = new DM.ExVersion();
			exVer.Major = ExtraVerMajor;
			exVer.Minor = ExtraVerMinor;
			return exVer;
		}

		/// <summary>
		/// Searches all of the SOAP text for a FunctionVersion element with no namespace.
		/// ApplicationType, Major and Minor are required children and Special is optional.
		/// </summary>
		public DM.FunctionVersion GetFunctionVersion()
		{
			DM.FunctionVersion functionVersion = null;
			
			XmlDocument loader	= new XmlDocument();
			loader.XmlResolver = null;
			loader.PreserveWhitespace = true;
            loader.LoadXml(m_bdText);
			XmlNodeList nodeList = loader.GetElementsByTagName("FunctionVersion");
			if(nodeList != null && nodeList.Count > 0)
			{
				XmlNode app		= nodeList[0]["ApplicationType"];
				XmlNode major	= nodeList[0]["Major"];
				XmlNode minor	= nodeList[0]["Minor"];
				XmlNode special = nodeList[0]["Special"];
				// If any required child is missing, the result is null.
				if(app != null && major != null && minor != null)
				{
					try {
						functionVersion = new DRADEVIO.OpenAPISDK.BaseLayer.DataModels.FunctionVersion();
						functionVersion.ApplicationType = int.Parse(app.InnerText);
						functionVersion.Major = short.Parse(major.InnerText);
						functionVersion.Minor = short.Parse(minor.InnerText);
						if(special != null)
							functionVersion.Special = special.InnerText;
					} catch(System.Exception) {
						// A parse failure discards the partly filled object, so callers get null
						// instead of half-set values.
						functionVersion = null;
					}
				}
			}
			return functionVersion;
		}
	}
}
