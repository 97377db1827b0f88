/*
 * Holds a scope identifier made of a positive long and a non-empty string, which start as 1 and
 * "en0". The setters reject values outside those ranges, so the fields only ever hold a default or
 * a value that passed a check. Clone and Equals each treat the two values as one unit.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    public class ScopeID
    {
        private long m_NumericValue = 1L;

        private string m_StringValue = "en0";

        /// <summary>
        /// The copy is built through the checking setters. It cannot throw, because the source
        /// fields already meet those checks.
        /// </summary>
        public ScopeID Clone()
        {
            return new ScopeID
            {
                NumericValue = m_NumericValue,
                StringValue = m_StringValue
            };
        }

        public bool Equals(ScopeID obj)
        {
            // Returns false for null or for a different number. The strings count as equal when
            // both are null, or when they match exactly by ordinal, case-sensitive comparison.
            // Example: (1, "en0") against (1, "EN0") gives false.
            if (obj == null || obj.NumericValue != m_NumericValue || ((obj.StringValue != null || m_StringValue != null) && (obj.StringValue == null || m_StringValue == null || !obj.StringValue.Equals(m_StringValue))))
            {
                return false;
            }
            return true;
        }

        public long NumericValue
        {
            get
            {
                return m_NumericValue;
            }
            set
            {
                // Zero and negatives throw, so the smallest accepted value is 1.
                if (value <= 0L)
                {
                    throw new SDKLibraryArgumentOutOfRangeException("NumericValue is not 1 or more. ");
                }
                m_NumericValue = value;
            }
        }

        public string StringValue
        {
            get
            {
                return m_StringValue;
            }
            set
            {
                // Only null and the empty string are refused. A whitespace-only value such as " "
                // is stored.
                if (value == null || value.Length <= 0)
                {
                    throw new SDKLibraryArgumentNullException("StringValue is a null reference (Nothing in Visual Basic) or empty. ");
                }
                m_StringValue = value;
            }
        }
    }
}
