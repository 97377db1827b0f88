/*
 * Carries the response model for the registered-application list: a function version, a result and
 * the list of registrations. Clone builds a deep copy by calling each member's Clone. Equals
 * compares the members in turn through their own Equals. The XML methods return this type from the
 * base class's conversion. Comparing two responses therefore reaches down to each
 * ApplicationRegistration in the list.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS
{
    /// <summary>
    /// アプリケーション認証機能の登録アプリ一覧を取得するAPIのレスポンスのデータモデルです。
    /// </summary>
    public class AppResExtGetApplicationList : DataModelsBase
    {
        /// <summary>
        /// AppResExtGetApplicationListのクローンを返します。
        /// </summary>
        /// <returns>AppResExtGetApplicationListのクローン</returns>

        public AppResExtGetApplicationList Clone()
        {
            // Each nested member is cloned only when present, so a null member in the source stays
            // null in the copy instead of becoming an empty object.
            AppResExtGetApplicationList c = new AppResExtGetApplicationList();
            if (m_FunctionVersion != null)
            {
                c.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                c.Result = m_Result.Clone();
            }
            if (m_ApplicationRegistrationList != null)
            {
                c.ApplicationRegistrationList = m_ApplicationRegistrationList.Clone();
            }
            return c;
        }


        /// <summary>
        /// Checks FunctionVersion, Result, then the registration list, and returns false at the
        /// first mismatch. Two nulls match, but a null against a non-null does not. The list
        /// comparison works element by element, so it needs equal lengths and equal elements in the
        /// same order.
        /// </summary>
        public bool Equals(AppResExtGetApplicationList obj)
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
            if ((m_Result == null) && (obj.Result != null) 
                || (m_Result != null) && (obj.Result == null))
            {
                return false;
            }
            if ((m_Result != null) && (obj.Result != null) && (!obj.Result.Equals(m_Result)))
            {
                return false;
            }
            if ((m_ApplicationRegistrationList == null) && (obj.ApplicationRegistrationList != null) 
                || (m_ApplicationRegistrationList != null) && (obj.ApplicationRegistrationList == null))
            {
                return false;
            }
            // Order matters here: two lists holding the same registrations in a different order
            // compare unequal.
            if ((m_ApplicationRegistrationList != null) && (obj.ApplicationRegistrationList != null) && (!obj.ApplicationRegistrationList.Equals(m_ApplicationRegistrationList)))
            {
                return false;
            }
            return true;
        }

		/// <summary>
        ///XMLデータを指定してAppResExtGetApplicationListオブジェクトに変換します
        ///すでにあるAppResExtGetApplicationListオブジェクトのプロパティが更新されます
		/// </summary>
		/// <param name="s">XMLデータ</param>
		/// <returns>AppResExtGetApplicationListオブジェクト</returns>
		public new AppResExtGetApplicationList XmlDeserialize(string s)
		{
			// A null base result passes through the cast; an object of another type raises
			// InvalidCastException.
			return (AppResExtGetApplicationList)base.XmlDeserialize(s);
		}
		
		/// <summary>
		///AppResExtGetApplicationListオブジェクトを指定してAppResExtGetApplicationListオブジェクトのXMLデータに変換した文字列を返します
		/// </summary>
		/// <returns>XML文字列</returns>
		public new string XmlSerialize()
		{
			// Delegates unchanged. The new modifier only gives this type a member of its own name,
			// so callers holding a base reference reach the base method directly.
			return base.XmlSerialize();
		}

        /// <summary>
        ///    アプリケーション情報。
        /// </summary>
        public ApplicationRegistrationList ApplicationRegistrationList {
            get
            {
                return m_ApplicationRegistrationList;
            }
            set
            {
                m_ApplicationRegistrationList = value;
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
        ///    リソース取得結果。
        /// </summary>
        public Result Result {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

		/// <summary>
		/// No field is initialized, so a fresh instance has all three members null until they are
		/// set.
		/// </summary>
		private ApplicationRegistrationList m_ApplicationRegistrationList; 
		private FunctionVersion m_FunctionVersion; 
		private Result m_Result; 
    }
}
