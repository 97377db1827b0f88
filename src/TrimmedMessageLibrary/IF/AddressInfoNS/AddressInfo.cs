/*
 * Holds an IP address and a MAC address as plain strings for the message data model. It supports
 * value-copy cloning, field-by-field equality and typed wrappers over the base class's XML
 * conversion. Neither string is validated or normalized here, so equality depends on exact text.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS
{
    /// <summary>
    /// IPアドレスとMACアドレスを表します。
    /// </summary>
    public class AddressInfo : DataModelsBase
    {
        /// <summary>
        /// AddressInfoのクローンを返します。
        /// </summary>
        /// <returns>AddressInfoのクローン</returns>
        public AddressInfo Clone()
        {
            // Strings are immutable, so copying the references gives a clone that is fully
            // independent of this instance.
            AddressInfo c = new AddressInfo();
            c.IPAddress = m_IPAddress;
            c.MacAddress = m_MacAddress;
            return c;
        }

        /// <summary>
        /// This overload takes AddressInfo and does not override object.Equals, so it runs only
        /// when the argument's static type is AddressInfo. Two null fields count as equal, and a
        /// null paired with a non-null does not. Non-null strings compare ordinally and
        /// case-sensitively, so "AA-BB" and "aa-bb" differ.
        /// </summary>
        public bool Equals(AddressInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_IPAddress == null) && (obj.IPAddress != null) 
                || (m_IPAddress != null) && (obj.IPAddress == null))
            {
                return false;
            }
            if ((m_IPAddress != null) && (obj.IPAddress != null) && (!obj.IPAddress.Equals(m_IPAddress)))
            {
                return false;
            }
            if ((m_MacAddress == null) && (obj.MacAddress != null) 
                || (m_MacAddress != null) && (obj.MacAddress == null))
            {
                return false;
            }
            if ((m_MacAddress != null) && (obj.MacAddress != null) && (!obj.MacAddress.Equals(m_MacAddress)))
            {
                return false;
            }
            return true;
        }

		/// <summary>
        ///XMLデータを指定してAddressInfoオブジェクトに変換します
        ///すでにあるAddressInfoオブジェクトのプロパティが更新されます
		/// </summary>
		/// <param name="s">XMLデータ</param>
		/// <returns>AddressInfoオブジェクト</returns>
		public new AddressInfo XmlDeserialize(string s)
		{
			// The cast throws InvalidCastException if the base returns an object of another type;
			// a null result passes through.
			return (AddressInfo)base.XmlDeserialize(s);
		}
		
		/// <summary>
		///AddressInfoオブジェクトを指定してAddressInfoオブジェクトのXMLデータに変換した文字列を返します
		/// </summary>
		/// <returns>XML文字列</returns>
		public new string XmlSerialize()
		{
			return base.XmlSerialize();
		}

        /// <summary>
        ///    IPv4もしくはIPv6形式のIPアドレス。
        /// </summary>
        public string IPAddress {
            get
            {
                return m_IPAddress;
            }
            set
            {
                m_IPAddress = value;
            }
        }

        /// <summary>
        ///    MACアドレス。
        /// </summary>
        public string MacAddress {
            get
            {
                return m_MacAddress;
            }
            set
            {
                m_MacAddress = value;
            }
        }

        private string m_IPAddress; 
        private string m_MacAddress; 
    }
}
