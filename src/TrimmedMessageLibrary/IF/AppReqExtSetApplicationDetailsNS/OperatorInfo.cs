/*
 * Holds one optional string, AuthKey, with a copying Clone and a null-aware Equals: two null keys
 * are equal, one null key is unequal, and two present keys must match exactly.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS
{
	/// <summary>クラス名 : OperatorInfo</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class OperatorInfo{

		private string m_AuthKey;

		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public OperatorInfo Clone()
		{
			OperatorInfo Clone = new OperatorInfo();
			// Copying the reference is enough, because strings are immutable and a later set on
			// either object replaces the value rather than altering it.
			Clone.AuthKey = m_AuthKey;
			return Clone;
		}
		/// <summary>
		/// メソッド名 : Equals()
		/// メソッド概要 : オブジェクトが一致するか調べます。
		/// 備考 : 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>Boolean</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public bool Equals(OperatorInfo obj)
		{
			if (obj == null) return false;

			if ( ( this.m_AuthKey == null && obj.AuthKey != null ) || ( this.m_AuthKey != null && obj.AuthKey == null ) )
			{
				return false;
			}

			// string.Equals compares ordinally and case-sensitively, so "abc" and "ABC" count as
			// different keys.
			if ( this.m_AuthKey != null && obj.AuthKey != null && !obj.AuthKey.Equals(this.m_AuthKey) )
			{
				return false;
			}

			return true;
		}

		/// <summary>プロパティ：AuthKey(Get,Set)</summary>
		public string AuthKey
		{
			get{ return m_AuthKey; }
			set{ m_AuthKey = value;}
		}


	}
}
