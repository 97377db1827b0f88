/*
 * Request model whose only content is an optional FunctionVersion: Clone and Equals work on that
 * field, while the XML methods pass through to DataModelsBase.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS
{
	/// <summary>
	/// AppReq_Ext_GetApplicationList
	/// </summary>
	public class AppReqExtGetApplicationList : DRADEVIO.OpenAPISDK.CommonLibrary.IF.DataModelsBase
	{
		private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public AppReqExtGetApplicationList Clone()
		{
			// The copy gets a clone of FunctionVersion rather than a shared instance; when the
			// source has none, the copy's stays null.
			AppReqExtGetApplicationList obj = new AppReqExtGetApplicationList();
			if( this.m_FunctionVersion != null )
			{
				obj.FunctionVersion = this.m_FunctionVersion.Clone();
			}
			return obj;
		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(AppReqExtGetApplicationList obj)
		{
			if( obj == null )
			{
				return false;
			}

			// Null on exactly one side is unequal, null on both sides is equal, and otherwise
			// FunctionVersion.Equals decides. This overloads Equals(object) and does not override
			// it.
			if( (this.m_FunctionVersion == null && obj.FunctionVersion != null) || (this.m_FunctionVersion != null && obj.FunctionVersion == null) )
			{
				return false;
			}
			else if( this.m_FunctionVersion != null && obj.FunctionVersion != null && obj.FunctionVersion.Equals(this.m_FunctionVersion) == false)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// XML analysis
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public AppReqExtGetApplicationList XmlDeserialize(string s)
		{
			// The base method does the parsing; this overload only narrows its result to this
			// type.
			return (AppReqExtGetApplicationList)base.XmlDeserialize(s);
		}

		/// <summary>
		/// XML generation
		/// </summary>
		/// <returns></returns>
		public string XmlSerialize()
		{
			return base.XmlSerialize();
		}

		/// <summary>
		/// FunctionVersion
		/// </summary>
		public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion FunctionVersion	{
			set { this.m_FunctionVersion = value; }
			get { return this.m_FunctionVersion; }
		}
	}
}
