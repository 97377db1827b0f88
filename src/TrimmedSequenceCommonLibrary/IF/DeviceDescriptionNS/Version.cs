namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>Reponds to API version description response</summary>
    public class Version
    {
        private string m_Implement;
        private byte m_Major;
        private byte m_Minor;

        /// <summary>
        /// Copies every field. Implement is a string, so sharing the reference still gives an
        /// independent copy.
        /// </summary>
        public Version Clone()
        {
            Version value = new Version();
            value.Major = m_Major;
            value.Minor = m_Minor;
            value.Implement = m_Implement;
            return value;
        }

        /// <summary>Compares the property value with the specified Object.</summary>
        /// <param name="obj">Object to be compared.</param>
        public bool Equals(Version obj)
        {
            // Major, Minor and Implement must all match. Implement is compared ordinally and
            // case-sensitively, and null matches only null.
            if (obj == null) return false;
            if (!obj.Major.Equals(m_Major)) return false;
            if (!obj.Minor.Equals(m_Minor)) return false;
            if (m_Implement == null && obj.Implement != null || m_Implement != null && obj.Implement == null) 
                return false;
            if (m_Implement != null && obj.Implement != null && !obj.Implement.Equals(m_Implement)) return false;
            return true;
        }

        /// <summary>Indicates stategies of the device.</summary>
        public string Implement 
        { 
            get { return m_Implement; } 
            set { m_Implement = value; } 
        }

        /// <summary>Indicates major version number of the OpenAPI implemented by a device.</summary>
        public byte Major 
        { 
            get { return m_Major; } 
            set { m_Major = value; } 
        }

        /// <summary>Indicates minor version number of the OpenAPI implemented by a device.</summary>
        public byte Minor 
        { 
            get { return m_Minor; } 
            set { m_Minor = value; } 
        }
    }
}
