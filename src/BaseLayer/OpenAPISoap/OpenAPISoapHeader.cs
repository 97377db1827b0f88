/*
 * Builds the SOAP header XML for an OpenAPI message and returns it as UTF-8 bytes. Callers set the
 * message name, version, credentials and IDs through the constructor or the properties. They then
 * call MakeXmlHeader, which assembles the header text and parses it into m_XmlHeader, and only
 * after that GetHeader, which returns null until a header has been built. The prefix of the
 * message name picks the wrapping element, and whether FunctionVersion is set picks the namespace
 * and whether AppManagementID is written. Failures in either public step come back as
 * SdkException.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
	/// <summary>
	/// OpenAPIのSOAPヘッダを生成するためのクラス
	///
	/// @version 1.0.0
	/// </summary>
	public class OpenAPISoapHeader
	{
		/// <summary>
		/// OpenAPISoapHeader規定値初期化
		/// </summary>
		public OpenAPISoapHeader()
		{
		}

		/// <summary>
		/// 初期化を行います。
		/// </summary>
		/// <param name="openAPIName">OpenAPIメッセージ名</param>
		/// <param name="openAPIVer">OpenAPIメッセージバージョン情報</param>
		/// <param name="applicationID">APPLICATION ID</param>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="appManagementID">Appマネジメントの管理ID</param>
		/// <param name="functionVersion">機能バージョン情報</param>
		public OpenAPISoapHeader(string openAPIName, BaseLayer.DataModels.ExVersion openAPIVer, int applicationID, string userName, string password, int appManagementID, FunctionVersion functionVersion)
		{
			// Values are stored as given; nothing is checked here, so a null or unrecognized
			// openAPIName only fails later in MakeXmlHeader.
			m_OpenAPIName = openAPIName;
			m_OpenAPIVer = openAPIVer;
			m_ApplicationID = applicationID;
			m_UserName = userName;
			m_Password = password;
			m_AppManagementID = appManagementID;
			m_FunctionVersion = functionVersion;
		}

		/// <summary>
		/// 生成したヘッダのバイト配列を取得します。
		/// </summary>
		/// <returns>生成したヘッダのバイト配列</returns>
		public byte[] GetHeader()
		{
			// When the document's InnerXml begins with an XML declaration, the first child is that
			// declaration and its next sibling is the Header element, so only the Header markup is
			// returned; otherwise the whole document's OuterXml is returned.
			try
			{
				if (m_XmlHeader != null)
				{
					// An InnerXml shorter than five characters makes Substring throw, and the
					// catch rethrows that as SdkException.
					if (m_XmlHeader.InnerXml.Substring(0, 5) == "<?xml")
					{
						if (m_XmlHeader.FirstChild != null && m_XmlHeader.FirstChild.NextSibling != null)
						{
							return Encoding.UTF8.GetBytes(m_XmlHeader.FirstChild.NextSibling.OuterXml);
						}
					}
					else
					{
						return Encoding.UTF8.GetBytes(m_XmlHeader.OuterXml);
					}
				}

				// Reached when no header has been built yet, or when a declaration has no node
				// after it.
				return null;
			}
			catch (Exception e)
			{
				throw new SdkException("GetHeader", e);
			}
		}

		/// <summary>
		/// Headerメッセージのメッセージ名を取得する
		/// </summary>
		/// <returns>MessageType Headerメッセージのメッセージ名</returns>
		private MessageType GetMessageType()
		{
			// Prefixes are tested in a fixed order and the first match wins, e.g. "DevRptStatus"
			// gives DevRpt; a null name, or one matching none of the seven prefixes, leaves
			// Unkown.
			MessageType type = MessageType.Unkown;

			if (m_OpenAPIName != null)
			{
				if (m_OpenAPIName.StartsWith("AppReq"))
				{
					return MessageType.AppReq;
				}
				if (m_OpenAPIName.StartsWith("AppRes"))
				{
					return MessageType.AppRes;
				}
				if (m_OpenAPIName.StartsWith("DevReq"))
				{
					return MessageType.DevReq;
				}
				if (m_OpenAPIName.StartsWith("DevRes"))
				{
					return MessageType.DevRes;
				}
				if (m_OpenAPIName.StartsWith("DevRpt"))
				{
					return MessageType.DevRpt;
				}
				if (m_OpenAPIName.StartsWith("IgcReq"))
				{
					return MessageType.IgcReq;
				}
				if (m_OpenAPIName.StartsWith("IgcRes"))
				{
					type = MessageType.IgcRes;
				}
			}

			return type;
		}

		/// <summary>
		/// XMLヘッダ情報を作成します。
		/// </summary>
		public void MakeXmlHeader()
		{
			try
			{
				string messageName = null;
				// Unkown falls to the default branch, whose exception is thrown inside this try
				// and so reaches the caller wrapped in a second SdkException.
				MessageType messageType = GetMessageType();
				switch (messageType)
				{
					case MessageType.AppReq:
					messageName = "AppReq";
					break;
					case MessageType.AppRes:
					messageName = "AppRes";
					break;
					case MessageType.DevReq:
					messageName = "DevReq";
					break;
					case MessageType.DevRes:
					messageName = "DevRes";
					break;
					case MessageType.DevRpt:
					messageName = "DevRpt";
					break;
					case MessageType.IgcReq:
					messageName = "IgcReq";
					break;
					case MessageType.IgcRes:
					messageName = "IgcRes";
					break;
					default:
						throw new SdkException("MakeXmlHeader Unknown OpenAPI-Name");
				}

				string xmlHeaderData = "";
				xmlHeaderData += "<?xml version=\"1.0\" encoding=\"utf-8\"?><Header>";
				// A missing version is replaced by 0.0 and stored in the field, so OpenAPIVer is
				// no longer null after this call and the header carries version 0 and 0.
				if (this.m_OpenAPIVer == null)
				{
					this.m_OpenAPIVer = new DRADEVIO.OpenAPISDK.BaseLayer.DataModels.ExVersion();
					this.m_OpenAPIVer.Major = 0;
					this.m_OpenAPIVer.Minor = 0;
				}
				// Without FunctionVersion the namespace carries the version, e.g. Major 1 and
				// Minor 2 give a namespace ending in "OpenAPI-1-2"; with it, the fixed ExtOpenAPI
				// namespace is used.
				if (this.m_FunctionVersion == null)
				{
					xmlHeaderData = xmlHeaderData + "<me:" + messageName + "Header xmlns:me=\"http://www.dradevio.com/Header/OpenAPI-" + Convert.ToString(this.m_OpenAPIVer.Major) + "-" + Convert.ToString(this.m_OpenAPIVer.Minor) + "\">";
				}
				else
				{
					xmlHeaderData = xmlHeaderData + "<me:" + messageName + "Header xmlns:me=\"http://www.dradevio.com/Header/ExtOpenAPI\">";
				}
				// The empty xmlns puts each child element in no namespace, so only the wrapping
				// element uses the me prefix; SecurityElement.Escape replaces XML special
				// characters such as & and < so the user name and password keep the markup
				// well-formed.
				xmlHeaderData = xmlHeaderData + "<ApplicationID xmlns=\"\">" + Convert.ToString(this.m_ApplicationID) + "</ApplicationID><UserName xmlns=\"\">" + SecurityElement.Escape(this.m_UserName) + "</UserName><Password xmlns=\"\">" + SecurityElement.Escape(this.m_Password) + "</Password>";
				xmlHeaderData = xmlHeaderData + "<Version xmlns=\"\"><Major>" + Convert.ToString(this.m_OpenAPIVer.Major) + "</Major><Minor>" + Convert.ToString(this.m_OpenAPIVer.Minor) + "</Minor></Version>";
				if (this.m_FunctionVersion == null)
				{
					// AppManagementID is written only in the versioned form, never in the
					// ExtOpenAPI form.
					xmlHeaderData = xmlHeaderData + "<AppManagementID xmlns=\"\">" + Convert.ToString(this.m_AppManagementID) + "</AppManagementID>";
				}
				xmlHeaderData = xmlHeaderData + "</me:" + messageName + "Header></Header>";
				// Every call replaces any earlier document; PreserveWhitespace keeps the text
				// exactly as built, and if LoadXml finds the string malformed, its exception is
				// also wrapped in SdkException.
				this.m_XmlHeader = new XmlDocument();
				this.m_XmlHeader.PreserveWhitespace = true;
				this.m_XmlHeader.LoadXml(xmlHeaderData);
			}
			catch (Exception e)
			{
				throw new SdkException("MakeXmlHeader", e);
			}
		}

		#region プロパティ定義
		/// <summary>
		/// ApplicationIDを取得/設定する。
		/// </summary>
		/// <value>ApplicationIDの整数。</value>
		public int ApplicationID
		{
			get{ return this.m_ApplicationID; }
			set{ this.m_ApplicationID = value; }
		}

		/// <summary>
		/// AppManagementIDを取得/設定する。
		/// </summary>
		/// <value>AppManagementID管理IDを表します。</value>
		public int AppManagementID
		{
			get{ return this.m_AppManagementID; }
			set{ this.m_AppManagementID = value; }
		}

		/// <summary>
		/// FunctionVersionを取得/設定する。
		/// </summary>
		/// <value>FunctionVersion。</value>
		public FunctionVersion FunctionVersion
		{
			get{ return this.m_FunctionVersion; }
			set{ this.m_FunctionVersion = value; }
		}

		/// <summary>
		/// OpenAPI-Name属性を取得/設定する
		/// </summary>
		/// <value>OpenAPI-Name属性を表す文字列。</value>
		public string OpenAPIName
		{
			get{ return this.m_OpenAPIName; }
			set{ this.m_OpenAPIName = value; }
		}

		/// <summary>
		/// OpenAPIVerを取得/設定する
		/// </summary>
		/// <value>ExVersionクラスのインスタンス。</value>
		public ExVersion OpenAPIVer
		{
			get{ return this.m_OpenAPIVer; }
			set{ this.m_OpenAPIVer = value; }
		}

		/// <summary>
		/// パスワードを取得/設定する
		/// </summary>
		/// <value>パスワードを文字列で表す。</value>
		public string Password
		{
			get{ return this.m_Password; }
			set{ this.m_Password = value; }
		}

		/// <summary>
		/// ユーザ名を取得/設定する。
		/// </summary>
		/// <value>ユーザ名を取得/設定を表す文字列。</value>
		public string UserName
		{
			get{ return this.m_UserName; }
			set{ this.m_UserName = value; }
		}

		/// <summary>
		/// XMLヘッダを取得/設定する
		/// </summary>
		/// <value>XMLヘッダを表すXmlDocumentクラスのインスタンス。</value>
		public XmlDocument XmlHeader
		{
			get{ return this.m_XmlHeader; }
			set{ this.m_XmlHeader = value; }
		}
		#endregion

		private int m_ApplicationID;
		private int m_AppManagementID;
		private FunctionVersion m_FunctionVersion;
		private string m_OpenAPIName;
		private ExVersion m_OpenAPIVer;
		private string m_Password;
		private string m_UserName;
		/// <summary>
		/// Null until MakeXmlHeader succeeds or a document is assigned through XmlHeader; GetHeader
		/// reads nothing but this field.
		/// </summary>
		private XmlDocument m_XmlHeader;

		/// <summary>
		/// Header messageを生成するためのメッセージタイプ
		/// </summary>
		private enum MessageType
		{
			/// <summary>
			/// 未定義のメッセージタイプ
			/// </summary>
			Unkown,

			/// <summary>
			/// AppReqメッセージ
			/// </summary>
			AppReq,

			/// <summary>
			/// AppResメッセージ
			/// </summary>
			AppRes,

			/// <summary>
			/// DevReqメッセージ
			/// </summary>
			DevReq,

			/// <summary>
			/// DevResメッセージ
			/// </summary>
			DevRes,

			/// <summary>
			/// DevRptメッセージ
			/// </summary>
			DevRpt,

			/// <summary>
			/// IgcReqメッセージ
			/// </summary>
			IgcReq,

			/// <summary>
			/// IgcResメッセージ
			/// </summary>
			IgcRes
		}
	}
}
