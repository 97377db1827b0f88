using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.PanelInformationNS
{
    /// <summary>
    /// Information about the call language of the screen operation panel
    /// </summary>
    public class PanelLanguageSetting
    {
        /// <summary>
        /// Stored as given; no format check is made on the language value.
        /// </summary>
        private string m_CurrentLanguage;		//[Require]		DoSomething:Y

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>Instance to be copied</returns>
        public PanelLanguageSetting Clone()
        {
            // The single string field is copied by reference, and because strings are immutable
            // this is a full copy.
            PanelLanguageSetting objData = new PanelLanguageSetting();

			// Copy the simple type array
            objData.CurrentLanguage = this.m_CurrentLanguage;

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">Object to be compared with the current object</param>
        /// <returns>
        /// Returns true when equal
        /// Returns false when not
        /// </returns>
        public bool Equals( PanelLanguageSetting obj )
        {
            // Two instances whose CurrentLanguage values are both null compare equal.
            if ( obj == null )
            {
                return false;
            }

			// Check the simple type value
			if (m_CurrentLanguage == null && obj.CurrentLanguage != null ||
				m_CurrentLanguage != null && obj.CurrentLanguage == null)
			{
				return false;
			}

			if (m_CurrentLanguage != null && obj.CurrentLanguage != null)
			{
				// Ordinal, case-sensitive match: "en-US" and "en-us" are unequal.
				if (!obj.CurrentLanguage.Equals( m_CurrentLanguage ) )
				{
					return false;
				}
			}

            return true;
        }

        public string CurrentLanguage
        {
			get { return m_CurrentLanguage; }
			set { m_CurrentLanguage = value; }
        }
    }
}
