using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Xml;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// A class about Xml exception for SDKLibrary
	/// </summary>
	public class SDKLibraryXmlException : SDKLibraryException
	{
		//==========================================================================================
		// Member variable
		//==========================================================================================

		private string[] m_Args;
		private int m_LineNumber;
		private int m_LinePosition;
		/// <summary>
		/// Holds a key such as Xml_UserException rather than message text; ErrorCode returns it and
		/// Msg returns m_Args.
		/// </summary>
		private string m_Res;

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		public SDKLibraryXmlException() : this((string)null)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="message">Error message</param>
		public SDKLibraryXmlException(string message) : this(message, (Exception)null, 0, 0)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected SDKLibraryXmlException(SerializationInfo info, StreamingContext context)
		{
			// These four key names must match those in the serialized data, since GetValue throws
			// SerializationException when a key is absent.
			this.m_Res = (string)info.GetValue("res", typeof(string));
			this.m_Args = (string[])info.GetValue("args", typeof(string[]));
			this.m_LineNumber = (int)info.GetValue("lineNumber", typeof(int));
			this.m_LinePosition = (int)info.GetValue("linePosition", typeof(int));
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="message">Error message</param>
		/// <param name="innerException">Inner exception</param>
		public SDKLibraryXmlException(string message, Exception innerException)
			: this(message, innerException, 0, 0)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="args">message args from resource</param>
		internal SDKLibraryXmlException(string res, string[] args) : this(res, args, 0, 0)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="arg">message arg from resource</param>
		internal SDKLibraryXmlException(string res, string arg) : this(res, new string[] { arg }, 0, 0)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="args">message args from resource</param>
		/// <param name="lineInfo">XML line infomation</param>
		internal SDKLibraryXmlException(string res, string[] args, IXmlLineInfo lineInfo)
		{
			// Unlike the (res, args, lineNumber, linePosition) overload, this constructor does not
			// set HResult.
			this.m_Res = res;
			this.m_Args = args;
			// A null lineInfo records position 0/0, the same as the overloads that take no line
			// information.
			this.m_LineNumber = (lineInfo == null) ? 0 : lineInfo.LineNumber;
			this.m_LinePosition = (lineInfo == null) ? 0 : lineInfo.LinePosition;
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="lineNumber">line infomation</param>
		/// <param name="linePosition">position infomation</param>
		internal SDKLibraryXmlException(string res, int lineNumber, int linePosition)
			: this(res, (string[])null, lineNumber, linePosition)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="arg">message arg from resource</param>
		/// <param name="lineInfo">XML line infomation</param>
		internal SDKLibraryXmlException(string res, string arg, IXmlLineInfo lineInfo)
			: this(res, new string[] { arg }, lineInfo)
		{
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="args">message args from resource</param>
		/// <param name="lineNumber">line number</param>
		/// <param name="linePosition">line position</param>
		internal SDKLibraryXmlException(string res, string[] args, int lineNumber, int linePosition)
		{
			// Every internal res-based overload that chains here shares this HResult. The public
			// message-based constructor does not pass through here.
			this.HResult = -2146232000;
			this.m_Res = res;
			this.m_Args = args;
			this.m_LineNumber = lineNumber;
			this.m_LinePosition = linePosition;
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="message">Error message</param>
		/// <param name="innerException">Inner exception</param>
		/// <param name="lineNumber">line number</param>
		/// <param name="linePosition">line position</param> 
		public SDKLibraryXmlException(string message, Exception innerException,
			int lineNumber, int linePosition) : base(message, innerException)
		{
			// A null message is filed under Xml_DefaultException and any other message under
			// Xml_UserException.
			if (message == null)
			{
				this.m_Res = "Xml_DefaultException";
			}
			else
			{
				this.m_Res = "Xml_UserException";
			}
			// The message always becomes the single argument, so Msg is { null } when no message
			// was given.
			this.m_Args = new string[] { message };
			this.m_LineNumber = lineNumber;
			this.m_LinePosition = linePosition;
		}

		/// <summary>
		/// SDKLibraryXmlException
		/// </summary>
		/// <param name="res">resource filename</param>
		/// <param name="arg">message arg from resource</param>
		/// <param name="lineNumber">line number</param>
		/// <param name="linePosition">line position</param>
		internal SDKLibraryXmlException(string res, string arg, int lineNumber, int linePosition) :
			this(res, new string[] { arg }, lineNumber, linePosition)
		{
		}

		/// <summary>
		/// Get exception of message args from specified character 
		/// </summary>
		/// <param name="ch">specified character</param>
		/// <returns>exception of message args</returns> 
		internal static string[] BuildCharExceptionStr(char ch)
		{
			// Builds the two message arguments from a character: the character itself and its code
			// in hex. For example, 'A' (65) gives { "A", "0x41" }.
			string[] result = new string[2];
			result[0] = ch.ToString();
			result[1] = "0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", new object[] { (int)ch });
			return result;
		}

		//==========================================================================================
		// Properties
		//==========================================================================================

		/// <summary>
		/// Get error code
		/// </summary>
		internal string ErrorCode
		{
			get
			{
				return this.m_Res;
			}
		}

		/// <summary>
		/// Get line number
		/// </summary>
		public int LineNumber
		{
			get
			{
				return this.m_LineNumber;
			}
		}

		/// <summary>
		/// Get line position
		/// </summary>
		public int LinePosition
		{
			get
			{
				return this.m_LinePosition;
			}
		}

		/// <summary>
		/// Get error message
		/// </summary>
		internal string[] Msg
		{
			get
			{
				return this.m_Args;
			}
		}
	}
}
