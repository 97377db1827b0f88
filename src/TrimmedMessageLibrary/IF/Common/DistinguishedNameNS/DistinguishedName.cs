/*
 * Holds the four text parts of a certificate distinguished name, with a copying Clone and a
 * field-by-field Equals. No part is validated, so any string, including null or empty, is accepted
 * and kept as given.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DistinguishedNameNS
{
	/// <summary>
	/// 証明書の識別名（DN:Distinguished Name）情報を表すタイプです。
	/// </summary>
	public class DistinguishedName {
		/// <summary>
		/// Fields default to null, which Equals treats as a value distinct from an empty string.
		/// </summary>
		private string m_CommonName;
		private string m_Country;
		private string m_Organization;
		private string m_OrganizationalUnit;

		/// <summary>
		/// DistinguishedNameのクローンを返します。
		/// </summary>
		/// <returns>DistinguishedNameのクローン</returns>
		public DistinguishedName Clone() {
			// Copying the string references is enough for an independent copy because strings are
			// immutable.
			DistinguishedName c = new DistinguishedName();
			c.CommonName = m_CommonName;
			c.OrganizationalUnit = m_OrganizationalUnit;
			c.Organization = m_Organization;
			c.Country = m_Country;
			return c;
		}


		/// <summary>
		/// Checks CommonName, OrganizationalUnit, Organization and Country in that order, and stops
		/// at the first mismatch. Null matches only null, and non-null values compare ordinally and
		/// case-sensitively, so Country "JP" and "jp" differ, and "" and null also differ. Because
		/// this is an overload rather than an override, collections that call object.Equals do not
		/// use it.
		/// </summary>
		public bool Equals(DistinguishedName obj) {
			if (obj == null) {
				return false;
			}
			if ((m_CommonName == null) && (obj.CommonName != null) 
				|| (m_CommonName != null) && (obj.CommonName == null)) {
				return false;
			}
			if ((m_CommonName != null) && (obj.CommonName != null) && (!obj.CommonName.Equals(m_CommonName))) {
				return false;
			}
			if ((m_OrganizationalUnit == null) && (obj.OrganizationalUnit != null) 
				|| (m_OrganizationalUnit != null) && (obj.OrganizationalUnit == null)) {
				return false;
			}
			if ((m_OrganizationalUnit != null) && (obj.OrganizationalUnit != null) && (!obj.OrganizationalUnit.Equals(m_OrganizationalUnit))) {
				return false;
			}
			if ((m_Organization == null) && (obj.Organization != null) 
				|| (m_Organization != null) && (obj.Organization == null)) {
				return false;
			}
			if ((m_Organization != null) && (obj.Organization != null) && (!obj.Organization.Equals(m_Organization))) {
				return false;
			}
			if ((m_Country == null) && (obj.Country != null) 
				|| (m_Country != null) && (obj.Country == null)) {
				return false;
			}
			if ((m_Country != null) && (obj.Country != null) && (!obj.Country.Equals(m_Country))) {
				return false;
			}
			// Reached only when all four parts are equal or both null.
			return true;
		}
		/// <summary>
		///ドメイン名
		/// </summary>
		public string CommonName
		{
			get {
				return m_CommonName;
			}
			set {
				m_CommonName = value;
			}
		}
		/// <summary>
		///国コード
		/// </summary>
		public string Country
		{
			get {
				return m_Country;
			}
			set {
				m_Country = value;
			}
		}
		/// <summary>
		///組織名-Organization-
		/// </summary>
		public string Organization
		{
			get {
				return m_Organization;
			}
			set {
				m_Organization = value;
			}
		}

        /// <summary>
        ///組織単位名-Organization Unit-
        /// </summary>
        public string OrganizationalUnit
		{
			get {
				return m_OrganizationalUnit;
			}
			set {
				m_OrganizationalUnit = value;
			}
		}
	}
}
