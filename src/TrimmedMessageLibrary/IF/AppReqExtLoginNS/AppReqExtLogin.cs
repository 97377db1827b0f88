/*
 * Carries the login request model: a function version, operator info and a DeviceLock string.
 * Clone and Equals walk the same three members and delegate to the nested types' own Clone and
 * Equals. The XML methods narrow the base class's serialization to this type.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS
{
    /// <summary>
    /// アプリケーション認証機能のログインAPIのリクエストのデータモデルです。
    /// </summary>
    public class AppReqExtLogin : DataModelsBase
    {
        /// <summary>
        /// AppReqExtLoginのクローンを返します。
        /// </summary>
        /// <returns>AppReqExtLoginのクローン</returns>

        public AppReqExtLogin Clone()
        {
            // Nested objects are cloned through their own Clone, so later edits to the copy do not
            // reach this instance. Null members stay null, and DeviceLock is copied by reference
            // because strings are immutable.
            AppReqExtLogin c = new AppReqExtLogin();
            if (m_FunctionVersion != null)
            {
                c.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_OperatorInfo != null)
            {
                c.OperatorInfo = m_OperatorInfo.Clone();
            }
            c.DeviceLock = m_DeviceLock;
            return c;
        }


        /// <summary>
        /// Returns false at the first differing member, in the order FunctionVersion, OperatorInfo,
        /// DeviceLock. Members that are both null count as equal. Non-null members are compared
        /// with the argument's value as the receiver, so the nested types' Equals decides.
        /// </summary>
        public bool Equals(AppReqExtLogin obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_FunctionVersion == null) && (obj.FunctionVersion != null) 
                || (m_FunctionVersion != null) && (obj.FunctionVersion == null))
            {
                return false;
            }
            if ((m_FunctionVersion != null) && (obj.FunctionVersion != null) && (!obj.FunctionVersion.Equals(m_FunctionVersion)))
            {
                return false;
            }
            if ((m_OperatorInfo == null) && (obj.OperatorInfo != null) 
                || (m_OperatorInfo != null) && (obj.OperatorInfo == null))
            {
                return false;
            }
            if ((m_OperatorInfo != null) && (obj.OperatorInfo != null) && (!obj.OperatorInfo.Equals(m_OperatorInfo)))
            {
                return false;
            }
            if ((m_DeviceLock == null) && (obj.DeviceLock != null) 
                || (m_DeviceLock != null) && (obj.DeviceLock == null))
            {
                return false;
            }
            if ((m_DeviceLock != null) && (obj.DeviceLock != null) && (!obj.DeviceLock.Equals(m_DeviceLock)))
            {
                return false;
            }
            return true;
        }

		/// <summary>
        ///XMLデータを指定してAppReqExtLoginオブジェクトに変換します
        ///すでにあるAppReqExtLoginオブジェクトのプロパティが更新されます
		/// </summary>
		/// <param name="s">XMLデータ</param>
		/// <returns>AppReqExtLoginオブジェクト</returns>
		public new AppReqExtLogin XmlDeserialize(string s)
		{
			// The cast fails with InvalidCastException if the base result is not an
			// AppReqExtLogin; a null result stays null.
			return (AppReqExtLogin)base.XmlDeserialize(s);
		}
		
		/// <summary>
		///AppReqExtLoginオブジェクトを指定してAppReqExtLoginオブジェクトのXMLデータに変換した文字列を返します
		/// </summary>
		/// <returns>XML文字列</returns>
		public new string XmlSerialize()
		{
			// The new modifier hides the base method, so which one runs depends on the static type
			// of the reference; both produce the same string here.
			return base.XmlSerialize();
		}

       /// <summary>
       ///アプリケーションの起動モード
       /// </summary>
       public string DeviceLock
       {
           get
           {
               return m_DeviceLock;
           }
           set
           {
               m_DeviceLock = value;
           }
       }

        /// <summary>
        ///機能バージョン情報。
        /// </summary>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                m_FunctionVersion = value;
            }
        }

       /// <summary>
       ///オペレーター情報
       /// </summary>
       public OperatorInfo OperatorInfo
       {
           get
           {
               return m_OperatorInfo;
           }
           set
           {
               m_OperatorInfo = value;
           }
       }

		/// <summary>
		/// All three fields start null, and Clone and Equals treat null as a valid, comparable
		/// state rather than an error.
		/// </summary>
		private string m_DeviceLock; 
		private FunctionVersion m_FunctionVersion; 
		private OperatorInfo m_OperatorInfo; 
    }
}
