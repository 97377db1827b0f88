/*
 * Builds and holds a SOAP 1.1 envelope for an OpenAPI request, or holds one received as bytes.
 * MakeXmlEnvelope asks an OpenAPISoapHeader and an OpenAPISoapBody for their XML, creating them
 * from this object's fields if none were supplied. It strips any XML declaration, checks that the
 * elements start with <Header> and <Body>, and rewrites them into SOAP-ENV-prefixed tags by string
 * editing. It then parses the wrapped result into m_XmlEnvelope. SetSoapMessage fills the same
 * field from a UTF-8 byte array instead. The three Get methods only read that field, so they
 * return null until one of those two has run.
 */
using System;
using System.Xml;
using System.Text;

using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
	/// <summary>
	/// OpenAPIのソープエンベローブクラス
	/// </summary>
	public class OpenAPISoapEnvelope
	{
		/// <summary>
		/// Soapメッセージの終了タグ
		/// </summary>
		const string SOAP_ENV_END = "</SOAP-ENV:Envelope>";

		/// <summary>
		/// Soapメッセージの先頭タグ
		/// </summary>
		const string SOAP_ENV_START = 
			"<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">";

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public OpenAPISoapEnvelope() : this(null, null)
		{
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="header">Headerオブジェクト</param>
		/// <param name="body">Bodyオブジェクト</param>
		public OpenAPISoapEnvelope(OpenAPISoapHeader header, OpenAPISoapBody body)
		{
		    // A header or body supplied here is used by MakeXmlEnvelope instead of being built
		    // from the name, version and credential fields, which stay at their defaults.
		    m_Header = header;
			m_Body = body;	
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="openAPIName">OpenAPI種別</param>
        /// <param name="openAPIVer">OpenAPIバージョン</param>
        /// <param name="applicationID">アプリケーションID</param>
        /// <param name="userName">認証接続先装置のユーザ名</param>
        /// <param name="password">認証接続先装置のパスワード</param>
        /// <param name="appManagementID">アプリケーション管理ID</param>
        /// <param name="functionVersion">SDL利用条件</param>
        /// <param name="Parameters">パラメータXmlDocument</param>
        public OpenAPISoapEnvelope(string openAPIName, ExVersion openAPIVer, int applicationID, string userName, string password, int appManagementID,  FunctionVersion functionVersion, XmlDocument Parameters)
		{
			// These values are read only when MakeXmlEnvelope has to create the header or body
			// itself.
			m_OpenAPIName = openAPIName;
			m_OpenAPIVer = openAPIVer;
			m_ApplicationID = applicationID;
			m_UserName = userName;
			m_Password = password;
			m_AppManagementID = appManagementID;
			m_FunctionVersion = functionVersion;
			m_Parameters = Parameters;
		}
		
        /// <summary>
        /// Soapメッセージをbyte型の配列で取得する関数
        /// </summary>
        /// <returns>Soapメッセージ(byte型の配列)</returns>
		public byte[] GetByteSoapMessage()
		{
			try
			{
				// Returns null when no envelope has been built or set yet.
				if (m_XmlEnvelope != null) 
				{
					// A leading declaration is dropped by serializing only the document element,
					// so '<?xml ...?><SOAP-ENV:Envelope ...>' yields just the Envelope element;
					// any exception here, such as Substring on very short text, is wrapped in
					// SdkException.
					if (m_XmlEnvelope.InnerXml.Substring(0,5) == "<?xml") 
					{
						// If the declaration has no following node, nothing is returned here and
						// the method falls through to null.
						if (m_XmlEnvelope.FirstChild != null && m_XmlEnvelope.FirstChild.NextSibling != null) 
						{
							// XMLDECLARATIONを削除
							return Encoding.UTF8.GetBytes(m_XmlEnvelope.DocumentElement.OuterXml);
						}
					}
					else 
					{
						return Encoding.UTF8.GetBytes(m_XmlEnvelope.OuterXml);
					}
				}
				return null;
			}
			catch(Exception excp)
			{
				throw new SdkException("GetByteSoapMessage" ,excp);
			}
		}

		/// <summary>
		/// Soapメッセージをstring型で取得する関数
		/// </summary>
		/// <returns>Soapメッセージ(string型)</returns>
		public string GetStringSoapMessage()
		{
			if (m_XmlEnvelope != null) 
			{
				// Same selection as GetByteSoapMessage, but it returns the text and does not wrap
				// exceptions in SdkException.
				if (m_XmlEnvelope.InnerXml.Substring(0,5) != "<?xml") 
				{
					return m_XmlEnvelope.OuterXml;
				}
				else 
				{
					if (m_XmlEnvelope.FirstChild != null && m_XmlEnvelope.FirstChild.NextSibling != null) 
					{
						// XMLDECLARATIONを削除
						return m_XmlEnvelope.DocumentElement.OuterXml;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Soapメッセージを XmlDocument で取得する関数
		/// </summary>
		/// <returns>Soapメッセージ(XmlDocument)</returns>
		public XmlDocument GetXmlSoapMessage()
		{
			try
			{
				// Returns the stored document itself, so changes made by the caller also alter
				// what the other getters serialize later.
				return m_XmlEnvelope;
			}
			catch(Exception exp)
			{
				throw new SdkException("GetXmlSoapMessage", exp);
			}
		}


        /// <summary>
        /// Soapメッセージを生成する関数
        /// </summary>
        public void MakeXmlEnvelope()
        {
            try
            {
                //Headerタグ内データ取得
                string tmpHeader = "";
                // The header is built from the envelope's fields only once and reused on later
                // calls, but MakeXmlHeader runs again on every call.
                if (m_Header == null)
                {
                    m_Header = new OpenAPISoapHeader(m_OpenAPIName, m_OpenAPIVer, m_ApplicationID, m_UserName, m_Password, m_AppManagementID, m_FunctionVersion);
                }

                m_Header.MakeXmlHeader();

                if (m_Header.XmlHeader != null)
                {
                    // When there is a declaration, the node after it is taken as the header
                    // element.
                    if (m_Header.XmlHeader.InnerXml.Substring(0, 5) == "<?xml")
                    {
                        if (m_Header.XmlHeader.FirstChild != null)
                        {
                            tmpHeader = m_Header.XmlHeader.FirstChild.NextSibling.OuterXml;
                        }
                    }
                    else
                    {
                        tmpHeader = m_Header.XmlHeader.OuterXml;
                    }
                }
                //Headerタグ生成
                if (tmpHeader.Substring(0, 8) != "<Header>")
                {
                    throw new SdkException("MakeXmlHeader");
                }
                // Renames the element by string edits. For example, '<Header><A/></Header>' loses
                // its last 9 characters ('</Header>') and its first '<', becoming 'Header><A/>',
                // and then '<SOAP-ENV:Header><A/></SOAP-ENV:Header>'. This relies on the text
                // ending in '</Header>'.
                tmpHeader = tmpHeader.Remove(tmpHeader.Length - 9, 9);
                tmpHeader = tmpHeader.Remove(0, 1);
                tmpHeader = "<SOAP-ENV:" + tmpHeader + "</SOAP-ENV:Header>";

                //Bodyタグ内のデータを取得
                string tmpBody = "";
                // An existing body, including one passed to the constructor, is kept, so
                // m_Parameters is used only when no body exists yet.
                if (m_Body == null)
                {
                    m_Body = new OpenAPISoapBody(m_OpenAPIName, m_OpenAPIVer, m_Parameters, null, null, m_FunctionVersion);
                }

                m_Body.MakeXmlBody();
                if (m_Body.Parameters != null)
                {
                    if (m_Body.Parameters.InnerXml.Substring(0, 5) == "<?xml")
                    {
                        if (m_Body.Parameters.FirstChild != null)
                        {
                            tmpBody = m_Body.Parameters.FirstChild.NextSibling.OuterXml;
                        }
                    }
                    else
                    {
                        tmpBody = m_Body.Parameters.OuterXml;
                    }
                }
                
                //Bodyタグ生成
                if (tmpBody.Substring(0, 6) != "<Body>")
                {
                    throw new SdkException("MakeXmlHeader");
                }
                // Same rewrite as the header, using the 7-character '</Body>': '<Body><X/></Body>'
                // becomes '<SOAP-ENV:Body><X/></SOAP-ENV:Body>'.
                tmpBody = tmpBody.Remove(tmpBody.Length - 7, 7);
                tmpBody = tmpBody.Remove(0, 1);
                tmpBody = "<SOAP-ENV:" + tmpBody + "</SOAP-ENV:Body>";
                //SOAPメッセージ作成
                m_XmlEnvelope = new XmlDocument();
                // Whitespace inside the header and body text is kept as given when the envelope is
                // parsed.
                m_XmlEnvelope.PreserveWhitespace = true;
                // The SOAP-ENV, SOAP-ENC, xsi and xsd prefixes are declared once in
                // SOAP_ENV_START, so the prefixed Header and Body parse only inside this wrapper.
                m_XmlEnvelope.LoadXml(SOAP_ENV_START + tmpHeader + tmpBody + SOAP_ENV_END);
            }
            catch (Exception exp)
            {
                // Every failure, including one during body creation, is reported with the text
                // MakeXmlHeader.
                throw new SdkException("MakeXmlHeader", exp);
            }
        }
		
        /// <summary>
        /// GET以外のメソッドで使用するSoap作成メソッド
        /// </summary>
        /// <param name="Parameters">パラメータ</param>
		public void MakeXmlEnvelope( XmlDocument Parameters)
		{
			try
			{
				//Headerタグ内データ取得
				string tmpHeader = "";
				if (m_Header == null)
				{
					m_Header = new OpenAPISoapHeader( m_OpenAPIName, m_OpenAPIVer, m_ApplicationID, m_UserName, m_Password, m_AppManagementID, m_FunctionVersion);
				}
				
				m_Header.MakeXmlHeader();
				
				if (m_Header.XmlHeader != null) 
				{
					if (m_Header.XmlHeader.InnerXml.Substring(0,5) == "<?xml") 
					{
						if (m_Header.XmlHeader.FirstChild != null) 
						{
							tmpHeader = m_Header.XmlHeader.FirstChild.NextSibling.OuterXml;
						}
					}
					else 
					{
						tmpHeader = m_Header.XmlHeader.OuterXml;
					}
				}
				//Headerタグ生成
				if (tmpHeader.Substring(0,8) != "<Header>") 
				{
					throw new SdkException("MakeXmlHeader");
				}
				tmpHeader = tmpHeader.Remove(tmpHeader.Length - 9, 9);
				tmpHeader = tmpHeader.Remove(0, 1);
				tmpHeader = "<SOAP-ENV:" + tmpHeader + "</SOAP-ENV:Header>";

				//Bodyタグ内のデータを取得
				string tmpBody = "";
				// Unlike the parameterless overload, this one always rebuilds the body from the
				// given Parameters. An existing body contributes only its API name and version,
				// FunctionVersion always comes from this envelope, and m_Parameters is left
				// unchanged.
				if (m_Body == null)
				{
					m_Body = new OpenAPISoapBody(m_OpenAPIName, m_OpenAPIVer, Parameters, null, null, m_FunctionVersion);
				}
				else
				{
					m_Body = new OpenAPISoapBody(m_Body.OpenAPIName, m_Body.OpenAPIVer, Parameters, null, null, m_FunctionVersion);
				}
				
				m_Body.MakeXmlBody();
				if (m_Body.Parameters != null) 
				{
					if (m_Body.Parameters.InnerXml.Substring(0,5) == "<?xml") 
					{
						if (m_Body.Parameters.FirstChild != null) 
						{
							tmpBody = m_Body.Parameters.FirstChild.NextSibling.OuterXml;
						}
					}
					else 
					{
						tmpBody = m_Body.Parameters.OuterXml;
					}
				}
				//Bodyタグ生成
				if (tmpBody.Substring(0,6) != "<Body>") 
				{
					throw new SdkException("MakeXmlHeader");
				}
				tmpBody = tmpBody.Remove(tmpBody.Length - 7, 7);
				tmpBody = tmpBody.Remove(0, 1);
				tmpBody = "<SOAP-ENV:" + tmpBody + "</SOAP-ENV:Body>";
				//SOAPメッセージ作成
				m_XmlEnvelope = new XmlDocument();
				m_XmlEnvelope.PreserveWhitespace = true;
				m_XmlEnvelope.LoadXml(SOAP_ENV_START + tmpHeader + tmpBody + SOAP_ENV_END);
			}
			catch( Exception exp)
			{
				throw new SdkException("MakeXmlHeader" ,exp);
			}
		}


        /// <summary>
        /// Soapメッセージをセットする関数
        /// </summary>
        /// <param name="SoapMsg">Soapメッセージ(byte型配列)</param>
        public void SetSoapMessage(byte[] SoapMsg)
        {
            try
            {
                // A null array leaves any previous envelope in place; otherwise the bytes are
                // decoded as UTF-8 and external resources are not resolved.
                if (SoapMsg != null)
                {
                    m_XmlEnvelope = new XmlDocument();
                    m_XmlEnvelope.XmlResolver = null;
                    m_XmlEnvelope.PreserveWhitespace = true;
                    m_XmlEnvelope.LoadXml(System.Text.Encoding.UTF8.GetString(SoapMsg));
                }
            }
            catch (Exception exp)
            {
                throw new SdkException("SetSoapMessage", exp);
            }
        }
		
		#region Propertyへのアクセス

        /// <summary>
        /// ApplicationIDプロパティ
        /// </summary>
        public int ApplicationID
        {
            get { return m_ApplicationID; }
            set { m_ApplicationID = value; }
        }

        /// <summary>
        /// AppManagementIDプロパティ
        /// </summary>
        public int AppManagementID
        {
            get { return m_AppManagementID; }
            set { m_AppManagementID = value; }
        }

        /// <summary>
        /// FunctionVersionプロパティ
        /// </summary>
        public FunctionVersion FunctionVersion
        {
            get { return m_FunctionVersion; }
            set { m_FunctionVersion = value; }
        }

        /// <summary>
        /// OpenAPINameプロパティ
        /// </summary>
        public string OpenAPIName
        {
            get { return m_OpenAPIName; }
            set { m_OpenAPIName = value; }
        }

        /// <summary>
        /// OpenAPIVerプロパティ
        /// </summary>
        public ExVersion OpenAPIVer
        {
            get { return m_OpenAPIVer; }
            set { m_OpenAPIVer = value; }
        }

        /// <summary>
        /// Parametersプロパティ
        /// </summary>
        public XmlDocument Parameters
        {
            // Read only by the parameterless MakeXmlEnvelope, and only when it has to create the
            // body.
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }

        /// <summary>
        /// Passwordプロパティ
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// SoapBodyプロパティ
        /// </summary>
        public OpenAPISoapBody SoapBody
        {
            get { return m_Body; }
            // A body assigned here is used as-is by the parameterless MakeXmlEnvelope; the
            // overload that takes Parameters replaces it.
            set { m_Body = value; }
        }

        /// <summary>
        /// SoapHeaderプロパティ
        /// </summary>
        public OpenAPISoapHeader SoapHeader
        {
            get { return m_Header; }
            // A header assigned here is used by both MakeXmlEnvelope overloads instead of being
            // built from the fields, and its MakeXmlHeader is called on each build.
            set { m_Header = value; }
        }

        /// <summary>
        /// UserNameプロパティ
        /// </summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
		
	#endregion
		
		#region 内部の値

        /// <summary>
        /// アプリケーションID
        /// </summary>
		int m_ApplicationID;

        /// <summary>
        /// アプリケーション管理ID
        /// </summary>
		int m_AppManagementID;

        /// <summary>
        /// SoapBody
        /// </summary>
		OpenAPISoapBody m_Body;

		/// <summary>
		/// SDL利用条件
		/// </summary>
		FunctionVersion m_FunctionVersion;

        /// <summary>
        /// SoapHeader
        /// </summary>
		OpenAPISoapHeader m_Header;

        /// <summary>
        /// OpenAPI Name
        /// </summary>
		string	m_OpenAPIName;

        /// <summary>
        /// OpenAPI Version
        /// </summary>
		ExVersion m_OpenAPIVer;

        /// <summary>
        /// Xml Document
        /// </summary>
		XmlDocument m_Parameters;

        /// <summary>
        /// パスワード
        /// </summary>
		string m_Password;

        /// <summary>
        /// ユーザー名
        /// </summary>
		string m_UserName;

        /// <summary>
        /// Xml Document
        /// </summary>
		XmlDocument	m_XmlEnvelope;
		
		#endregion
	}
}
