/*
 * Holds three settings objects, for address information, common library settings and device
 * communication settings, as plain properties with no defaults or checks; each one stays null
 * until it is assigned.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS;
using System.Xml.Serialization;
using System.Xml.Schema;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary
{
	/// <summary>
	/// The getters return the same instances that were set, so a change made through one is seen by
	/// every holder of this configuration.
	/// </summary>
	internal class Configuration
	{
		private AddressInfo    m_AddressInfo;
		private CommonLibrarySetting m_CommonLibrarySetting;
		private DeviceCommunicationSetting m_DeviceCommunicationSetting;

        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS.AddressInfo AddressInfo
        {
            get { return m_AddressInfo; }
            set { m_AddressInfo = value; }
        }
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting CommonLibrarySetting
        {
            get { return m_CommonLibrarySetting; }
            set { m_CommonLibrarySetting = value; }
        }
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting DeviceCommunicationSetting
        {
            get { return m_DeviceCommunicationSetting; }
            set { m_DeviceCommunicationSetting = value; }
        }
    }
}
