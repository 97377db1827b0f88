using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.CapabilityNS
{
    /// <summary>
    /// Capability class
    /// </summary>
    public class Capability
    {
        #region Capability members

        /// <summary>
        /// Capability.Clone methos
        /// </summary>
        /// <returns>return new instance of the Capability class</returns>
        public Capability Clone()
        {
            // Color is a string here, not the DeviceDescriptionNS Color type, so copying the
            // reference gives an independent clone.
            Capability clone = new Capability();
            clone.Color = m_Color;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified Capability class.
        /// </summary>
        /// <param name="obj">Specify an instance of the Capability class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(Capability obj)
        {
            // A null argument is never equal. Null Color on both sides counts as equal; null
            // against an empty string does not. Non-null values compare ordinally, so "Red" and
            // "red" differ.
            if (obj == null)
            {
                return false;
            }
            else
            {
                if (m_Color == null && obj.Color != null
                || (m_Color != null && obj.Color == null))
                {
                    return false;
                }
                else if (m_Color != null && obj.Color != null
                && !obj.Color.Equals(m_Color))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion Capability members

        #region private members

        private string m_Color;


        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets Color.
        /// </summary>
        public string Color
        {
            get
            {
                return this.m_Color;
            }
            set
            {
                this.m_Color = value;
            }
        }
        #endregion public members
    }
}
