/*
 * Holds the fields of an extended icon registration request and provides a copy, a field-by-field
 * comparison and XML conversion through DataModelsBase. Clone copies nested parts through their
 * own Clone methods but shares the strings and the stream. Equals checks the fields in a fixed
 * order and returns false at the first difference. FileStream is marked XmlIgnore, so it is
 * carried only in memory and never in the XML.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS
{
	/// <summary>
	/// 拡張設置パラメーターのIcon登録情報のデータモデルクラス
	///
	/// @version 1.0.0
	/// </summary>
	public class AppReqExtSetIcon : DataModelsBase
	{
		#region コンストラクタ
		#endregion

		#region メソッド
		/// <summary>
		/// コピーを作成する
		/// </summary>
		/// <returns>コピーされたインスタンス</returns>
		public AppReqExtSetIcon Clone()
		{
			// Each nested object is cloned only when present, so a null part stays null in the
			// copy.
			AppReqExtSetIcon clone = new AppReqExtSetIcon();
			if (m_FunctionVersion != null)
			{
				clone.FunctionVersion = m_FunctionVersion.Clone();
			}
			if (m_OperatorInfo != null)
			{
				clone.OperatorInfo = m_OperatorInfo.Clone();
			}
			if (m_ApplicationRegistration != null)
			{
				clone.ApplicationRegistration = m_ApplicationRegistration.Clone();
			}
			clone.IconType = m_IconType;
			if (m_ApplicationLogoIcon != null)
			{
				clone.ApplicationLogoIcon = m_ApplicationLogoIcon.Clone();
			}
			if (m_CommonIcon != null)
			{
				clone.CommonIcon = m_CommonIcon.Clone();
			}
			// Strings are immutable, so sharing them is safe; the Stream reference is shared,
			// though, so reading through either copy moves the same position.
			clone.FileName = m_FileName;
			clone.theSignedForm = m_theSignedForm;
			clone.FileStream = m_FileStream;
			return clone;
		}

		/// <summary>
		/// オブジェクトの比較を行う
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>同一ならtrue</returns>
		public bool Equals(AppReqExtSetIcon obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Every field follows one rule: both null counts as equal, exactly one null returns
			// false, and otherwise the value's own Equals decides.
			if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
			{
				return false;
			}
			if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
			{
				return false;
			}

			if ((m_OperatorInfo == null && obj.OperatorInfo != null) || (m_OperatorInfo != null && obj.OperatorInfo == null))
			{
				return false;
			}
			if (m_OperatorInfo != null && obj.OperatorInfo != null && !obj.OperatorInfo.Equals(m_OperatorInfo))
			{
				return false;
			}

			if ((m_ApplicationRegistration == null && obj.ApplicationRegistration != null) || (m_ApplicationRegistration != null && obj.ApplicationRegistration == null))
			{
				return false;
			}
			if (m_ApplicationRegistration != null && obj.ApplicationRegistration != null && !obj.ApplicationRegistration.Equals(m_ApplicationRegistration))
			{
				return false;
			}

			if ((m_IconType == null && obj.IconType != null) || (m_IconType != null && obj.IconType == null))
			{
				return false;
			}
			if (m_IconType != null && obj.IconType != null && !obj.IconType.Equals(m_IconType))
			{
				return false;
			}

			if ((m_ApplicationLogoIcon == null && obj.ApplicationLogoIcon != null) || (m_ApplicationLogoIcon != null && obj.ApplicationLogoIcon == null))
			{
				return false;
			}
			if (m_ApplicationLogoIcon != null && obj.ApplicationLogoIcon != null && !obj.ApplicationLogoIcon.Equals(m_ApplicationLogoIcon))
			{
				return false;
			}

			if ((m_CommonIcon == null && obj.CommonIcon != null) || (m_CommonIcon != null && obj.CommonIcon == null))
			{
				return false;
			}
			if (m_CommonIcon != null && obj.CommonIcon != null && !obj.CommonIcon.Equals(m_CommonIcon))
			{
				return false;
			}

			if ((m_FileName == null && obj.FileName != null) || (m_FileName != null && obj.FileName == null))
			{
				return false;
			}
			if (m_FileName != null && obj.FileName != null && !obj.FileName.Equals(m_FileName))
			{
				return false;
			}
			if ((m_theSignedForm == null && obj.theSignedForm != null) || (m_theSignedForm != null && obj.theSignedForm == null))
			{
				return false;
			}
			if (m_theSignedForm != null && obj.theSignedForm != null && !obj.theSignedForm.Equals(m_theSignedForm))
			{
				return false;
			}

			if ((m_FileStream == null && obj.FileStream != null) || (m_FileStream != null && obj.FileStream == null))
			{
				return false;
			}
			// Stream does not override Equals, so streams match only when both objects hold the
			// same instance, as they do after Clone.
			if (m_FileStream != null && obj.FileStream != null && !obj.FileStream.Equals(m_FileStream))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// デシリアライズを行う
		/// </summary>
		/// <param name="s">デシリアライズにするXML文字列</param>
		/// <returns>デシリアライズされたインスタンス</returns>
		public AppReqExtSetIcon XmlDeserialize(string s)
		{
			// The base result is cast to this type, and the cast throws InvalidCastException if
			// the base produces any other type.
			return (AppReqExtSetIcon)base.XmlDeserialize(s);
		}

		/// <summary>
		/// シリアライズを行う
		/// </summary>
		/// <returns>シリアライズしたXML文字列</returns>
		public string XmlSerialize()
		{
			// Passes through to the base serializer; FileStream is left out of the output because
			// of its XmlIgnore attribute.
			return base.XmlSerialize();
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// ApplicationLogoIconを取得/設定する
		/// </summary>
		public ApplicationLogoIcon ApplicationLogoIcon
		{
			get { return m_ApplicationLogoIcon; }
			set { m_ApplicationLogoIcon = value; }
		}

		/// <summary>
		/// ApplicationRegistrationを取得/設定する
		/// </summary>
		public ApplicationRegistration ApplicationRegistration
		{
			get { return m_ApplicationRegistration; }
			set { m_ApplicationRegistration = value; }
		}

		/// <summary>
		/// CommonIconを取得/設定する
		/// </summary>
		public CommonIcon CommonIcon
		{
			get { return m_CommonIcon; }
			set { m_CommonIcon = value; }
		}

		/// <summary>
		/// FileNameを取得/設定する
		/// </summary>
		public string FileName
		{
			get { return m_FileName; }
			set { m_FileName = value; }
		}

		/// <summary>
		/// FileStreamを取得/設定する
		/// </summary>
		[XmlIgnore]
		public Stream FileStream
		{
			get { return m_FileStream; }
			set { m_FileStream = value; }
		}
		
		/// <summary>
		/// FunctionVersionを取得/設定する
		/// </summary>
		public FunctionVersion FunctionVersion
		{
			get { return m_FunctionVersion; }
			set { m_FunctionVersion = value; }
		}
		
		/// <summary>
		/// IconTypeを取得/設定する
		/// </summary>
		public string IconType
		{
			get { return m_IconType; }
			set { m_IconType = value; }
		}

		/// <summary>
		/// OperatorInfoを取得/設定する
		/// </summary>
		public OperatorInfo OperatorInfo
		{
			get { return m_OperatorInfo; }
			set { m_OperatorInfo = value; }
		}

		/// <summary>
		/// theSignedFormを取得/設定する
		/// </summary>
		public string theSignedForm
		{
			get { return m_theSignedForm; }
			set { m_theSignedForm = value; }
		}

		#endregion

		#region 変数
		private ApplicationLogoIcon m_ApplicationLogoIcon;
		private ApplicationRegistration m_ApplicationRegistration;
		private CommonIcon m_CommonIcon;
		private string m_FileName;
		private Stream m_FileStream;
		private FunctionVersion m_FunctionVersion;
		private string m_IconType;
		private OperatorInfo m_OperatorInfo;
		private string m_theSignedForm;
		#endregion
	}
}
