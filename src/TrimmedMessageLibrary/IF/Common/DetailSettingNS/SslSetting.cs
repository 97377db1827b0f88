/*
 * SSL setting holding one enable flag as text. Clone copies it, and Equals treats two nulls as
 * equal and compares non-null values ordinally. "true" and "True" are therefore different
 * settings.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
    public class SslSetting
    {
        private string m_Enable;

        public SslSetting Clone()
        {
            SslSetting sslSetting = new SslSetting();
            sslSetting.Enable = m_Enable;
            return sslSetting;
        }

        public bool Equals(SslSetting obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_Enable == null && obj.Enable != null) || (m_Enable != null && obj.Enable == null))
            {
                return false;
            }
            if (m_Enable != null && obj.Enable != null && !obj.Enable.Equals(m_Enable))
            {
                return false;
            }
            return true;
        }

        public string Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                m_Enable = value;
            }
        }
    }
}
