/*
 * Models the request for setting application details as four independently optional parts:
 * function version, operator info, application registration and detail setting. Clone builds a new
 * object and copies each present part through that part's own Clone, leaving absent parts null.
 * Equals compares the parts in a fixed order and stops at the first difference. The XML methods
 * re-expose the DataModelsBase serializer with this type's signature.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS
{
	/// <summary>クラス名 : AppReqExtSetApplicationDetails</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class AppReqExtSetApplicationDetails : DataModelsBase{

		/// <summary>
		/// Any of these four may be null; Clone, Equals and the properties all treat null as the
		/// part being absent.
		/// </summary>
		private ApplicationRegistration m_ApplicationRegistration;
		private DetailSetting m_DetailSetting;
		private FunctionVersion m_FunctionVersion;
		private OperatorInfo m_OperatorInfo;

		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public AppReqExtSetApplicationDetails Clone()
		{
			// Parts are copied in the same order Equals checks them; a part that is null in the
			// source stays null in the copy instead of becoming an empty object.
			AppReqExtSetApplicationDetails Clone = new AppReqExtSetApplicationDetails();
			if ( m_FunctionVersion != null ) Clone.FunctionVersion = m_FunctionVersion.Clone();
			if ( m_OperatorInfo != null ) Clone.OperatorInfo = m_OperatorInfo.Clone();
			if ( m_ApplicationRegistration != null ) Clone.ApplicationRegistration = m_ApplicationRegistration.Clone();
			if ( m_DetailSetting != null ) Clone.DetailSetting = m_DetailSetting.Clone();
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
		public bool Equals(AppReqExtSetApplicationDetails obj)
		{
			// Equals is an overload taking this type, so a null argument means no match rather
			// than an error.
			if (obj == null) return false;

			// Presence must agree first: one side null and the other set means unequal, while both
			// null counts as a match and moves on to the next part.
			if ( ( this.m_FunctionVersion == null && obj.FunctionVersion != null ) || ( this.m_FunctionVersion != null && obj.FunctionVersion == null ) )
			{
				return false;
			}

			if (this.m_FunctionVersion != null && obj.FunctionVersion != null)
			{
				// With both parts present, comparison is delegated to the part type's own Equals,
				// called on the other object's part with this one as argument.
				if ( !obj.FunctionVersion.Equals(this.m_FunctionVersion) )
				{
					return false;
				}
			}

			if ( ( this.m_OperatorInfo == null && obj.OperatorInfo != null ) || ( this.m_OperatorInfo != null && obj.OperatorInfo == null ) )
			{
				return false;
			}

			if (this.m_OperatorInfo != null && obj.OperatorInfo != null)
			{
				if ( !obj.OperatorInfo.Equals(this.m_OperatorInfo) )
				{
					return false;
				}
			}

			if ( ( this.m_ApplicationRegistration == null && obj.ApplicationRegistration != null ) || ( this.m_ApplicationRegistration != null && obj.ApplicationRegistration == null ) )
			{
				return false;
			}

			if (this.m_ApplicationRegistration != null && obj.ApplicationRegistration != null)
			{
				if ( !obj.ApplicationRegistration.Equals(this.m_ApplicationRegistration) )
				{
					return false;
				}
			}

			if ( ( this.m_DetailSetting == null && obj.DetailSetting != null ) || ( this.m_DetailSetting != null && obj.DetailSetting == null ) )
			{
				return false;
			}

			if (this.m_DetailSetting != null && obj.DetailSetting != null)
			{
				if ( !obj.DetailSetting.Equals(this.m_DetailSetting) )
				{
					return false;
				}
			}

			// Reached only when every part was absent on both sides or matched, e.g. two objects
			// holding nothing but equal OperatorInfo values.
			return true;
		}

		/// <summary>
		/// メソッド名: Xmlデシリアライズ
		/// メソッド概要: XMLの文字列からプロパティに値を設定する。
		/// 備考:
		/// </summary>
		/// <param name="s">XML文字列</param>
		/// <returns>null.設定値が取得できなかった場合、nullを返却</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日: 2013/08/02
		/// </remarks>
		public new AppReqExtSetApplicationDetails XmlDeserialize(string s)
		{
			// The base result is cast back to this type so callers get a typed object, and a null
			// result passes through the cast as null. Because the method uses new rather than
			// override, a call through a DataModelsBase reference runs the base method.
			return (AppReqExtSetApplicationDetails)base.XmlDeserialize(s);
		}

		/// <summary>
		/// メソッド名: Xmlシリアライズ
		/// メソッド概要: プロパティ値からXML文字列を作成する。
		/// 備考:
		/// </summary>
		/// <returns>string。生成したXMLの文字列</returns>
		/// <exception cref="アプリケーションで処理不可能なエラー">
		/// SDKLibraryException
		/// </exception>
		/// <remarks>
		/// 作成日: 2013/08/02
		/// </remarks>
		public new string XmlSerialize()
		{
			// Forwards unchanged; the XML text is produced entirely by
			// DataModelsBase.XmlSerialize.
			return base.XmlSerialize();
		}

		/// <summary>プロパティ：ApplicationRegistration(Get,Set)</summary>
		public ApplicationRegistration ApplicationRegistration
		{
			get{ return m_ApplicationRegistration; }
			set{ m_ApplicationRegistration = value;}
		}
		/// <summary>プロパティ：DetailSetting(Get,Set)</summary>
		public DetailSetting DetailSetting
		{
			get{ return m_DetailSetting; }
			set{ m_DetailSetting = value;}
		}
		/// <summary>プロパティ：FunctionVersion(Get,Set)</summary>
		public FunctionVersion FunctionVersion
		{
			get{ return m_FunctionVersion; }
			set{ m_FunctionVersion = value;}
		}
		/// <summary>プロパティ：OperatorInfo(Get,Set)</summary>
		public OperatorInfo OperatorInfo
		{
			get{ return m_OperatorInfo; }
			set{ m_OperatorInfo = value;}
		}


	}
}
