/*
 * Groups the login, function-version and send settings for talking to a device, and adds a deep
 * copy, member-wise equality and typed XML conversion on top of DataModelsBase. Clone copies each
 * non-null member through its own Clone. Equals checks the send, function-version and login
 * settings in that order, counting two nulls as equal and one null as unequal, and stops at the
 * first mismatch. XmlDeserialize and XmlSerialize hide the base methods with new, so the typed
 * versions run only when called through a DeviceCommunicationSetting reference.
 */
using System;



using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceLoginSettingNS;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
	public class DeviceCommunicationSetting : DataModelsBase
	{
		#region メンバー変数

		/// <summary>
		/// デバイスログイン設定
		/// </summary>
		private DeviceLoginSetting m_DeviceLoginSetting;

		/// <summary>
		/// ファンクションバージョン設定
		/// </summary>
		private FunctionVersionSetting m_FunctionVersionSetting;

        /// <summary>
        /// 送信設定
        /// </summary>
        private SendSetting m_SendSetting;

		#endregion

		#region メソッド
		
		/// <summary>
		/// オブジェクトの複製
		/// </summary>
		/// <returns></returns>
		public DeviceCommunicationSetting Clone()
		{
			// A fresh instance has every member null; only members that are set on this object get
			// copies.
			DeviceCommunicationSetting obj = new DeviceCommunicationSetting();

			// 送信設定
            if (this.m_SendSetting != null)
                obj.SendSetting = this.m_SendSetting.Clone();

            // ファンクションバージョン設定
			if (this.m_FunctionVersionSetting != null)
				obj.FunctionVersionSetting = this.m_FunctionVersionSetting.Clone();

			// デバイスログイン設定
			if (this.m_DeviceLoginSetting != null)
				obj.DeviceLoginSetting = this.m_DeviceLoginSetting.Clone();

			return obj;
		}

		/// <summary>
		/// 引数に与えられたオブジェクトが等しいかどうかを判定する
		/// </summary>
		/// <param name="obj">引数に与えられたオブジェクト</param>
		/// <returns>
		/// trueは等しい、falseは等しくない
		/// </returns>
		public bool Equals(DeviceCommunicationSetting obj)
		{
			// 引数にnullが与えられたときは、以降の処理は行わずfalseを返す
			if (obj == null)
			{
				return false;
			}

			// 送信設定
            if ((this.m_SendSetting == null && obj.SendSetting != null) || (this.m_SendSetting != null && obj.SendSetting == null))
            {
                // One side null and the other not is a mismatch; null on both sides passes on to
                // the next setting.
                return false;
            }
            if (this.m_SendSetting != null && obj.SendSetting != null)
            {
                // Delegates to SendSetting's own Equals, so how deep the comparison goes is
                // decided there.
                if (!obj.SendSetting.Equals(this.m_SendSetting))
                {
                    return false;
                }
            }							

			// ファンクションバージョン設定
			if ((this.m_FunctionVersionSetting == null && obj.FunctionVersionSetting != null) || (this.m_FunctionVersionSetting != null && obj.FunctionVersionSetting == null))
			{
				return false;
			}
			if (this.m_FunctionVersionSetting != null && obj.FunctionVersionSetting != null)
			{
				if (!obj.FunctionVersionSetting.Equals(this.m_FunctionVersionSetting))
				{
					return false;
				}
			}							

			// デバイスログイン設定
			if ((this.m_DeviceLoginSetting == null && obj.DeviceLoginSetting != null) || (this.m_DeviceLoginSetting != null && obj.DeviceLoginSetting == null))
			{
				return false;
			}
			if (this.m_DeviceLoginSetting != null && obj.DeviceLoginSetting != null)
			{
				if (!obj.DeviceLoginSetting.Equals(this.m_DeviceLoginSetting))
				{
					return false;
				}
			}							

			return true;
		}

		public new DeviceCommunicationSetting XmlDeserialize(string s)
		{
			// Casts the base result to this type; if the base returns a non-null object of another
			// type, the cast throws InvalidCastException.
			return (DeviceCommunicationSettingNS.DeviceCommunicationSetting)base.XmlDeserialize(s);
		}

		public new String XmlSerialize()
		{
			// Forwards unchanged to the base serializer.
			return base.XmlSerialize();
		}
		#endregion

		#region プロパティ
		
		/// <summary>
		/// デバイスログイン設定
		/// </summary>
		public DeviceLoginSetting DeviceLoginSetting
		{
			get { return m_DeviceLoginSetting; }
			set { m_DeviceLoginSetting = value; }
		}

		/// <summary>
		/// ファンクションバージョン設定
		/// </summary>
		public FunctionVersionSetting FunctionVersionSetting
		{
			get { return m_FunctionVersionSetting; }
			set { m_FunctionVersionSetting = value; }
		}

		/// <summary>
		/// 送信設定
		/// </summary>
        public SendSetting SendSetting
		{
			get { return m_SendSetting; }
            set { m_SendSetting = value; }
		}
		#endregion

	}
}
