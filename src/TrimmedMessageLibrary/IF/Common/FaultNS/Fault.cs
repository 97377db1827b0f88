using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS
{
    /// <summary>
    /// Fault model with a code, a text and a detail object.
    /// </summary>
    public class Fault : DataModelsBase
    {
        private detail m_detail;		//[Require]		DoSomething:Y

        private string m_faultcode;		//[Require]		DoSomething:Y

        private string m_faultstring;	//[Require]		DoSomething:Y

        /// <summary>
        /// clone
        /// </summary>
        /// <returns>Instance to be copied</returns>
        public Fault Clone()
        {
            // The strings are shared by reference, which is enough since strings are immutable;
            // only detail is cloned.
            Fault objData = new Fault();

			// Copy the simple type array
            objData.faultcode = this.m_faultcode;
			objData.faultstring = this.m_faultstring;

			// Copy the class type array
			if (this.m_detail != null)
			{
				objData.detail = this.m_detail.Clone();
			}

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">Object to be compared with the current object.</param>
        /// <returns>
        /// Returns true when equal
        /// Returns false when not
        /// </returns>
        public bool Equals( Fault obj )
        {
            // This overloads object.Equals rather than overriding it; object-typed calls do not
            // reach it.
            if ( obj == null )
            {
                return false;
            }

			// Check the simple type value
			if (m_faultcode == null && obj.faultcode != null ||
				m_faultcode != null && obj.faultcode == null)
			{
				return false;
			}

			if (m_faultcode != null && obj.faultcode != null)
			{
				// string.Equals(string) is ordinal and case-sensitive, so "Client" and "client"
				// differ.
				if (!obj.faultcode.Equals( m_faultcode ) )
				{
					return false;
				}
			}

			// Check the simple type value
			if (m_faultstring == null && obj.faultstring != null ||
				m_faultstring != null && obj.faultstring == null)
			{
				return false;
			}

			if (m_faultstring != null && obj.faultstring != null)
			{
				if (!obj.faultstring.Equals( m_faultstring ) )
				{
					return false;
				}
			}

			// Check the value of the class
			if (m_detail == null && obj.detail != null ||
				m_detail != null && obj.detail == null)
			{
				return false;
			}

			if (m_detail != null && obj.detail != null)
			{
				// A null detail on both sides counts as equal.
				if (!obj.detail.Equals(m_detail))
				{
					return false;
				}
			}

            return true;
        }

		/// <summary>
		/// This hides the base method; the cast throws if the base returns another type.
		/// </summary>
		public new Fault XmlDeserialize( string s )
		{
			return (Fault)base.XmlDeserialize( s );
		}

		public new string XmlSerialize()
		{
			return base.XmlSerialize();
		}
		
        public detail detail
        {
			get { return m_detail; }
			set { m_detail = value; }
        }

        public string faultcode
        {
			get { return m_faultcode; }
			set { m_faultcode = value; }
        }

        public string faultstring
        {
			get { return m_faultstring; }
			set { m_faultstring = value; }
        }
    }
}
