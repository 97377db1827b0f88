/*
 * Error result holding one code string. Clone copies it, and Equals treats two nulls as equal and
 * compares codes ordinally, so "e01" and "E01" differ.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS
{
    public class Error
    {
        private string m_Code;

        public Error Clone()
        {
            Error error = new Error();
            error.Code = m_Code;
            return error;
        }

        public bool Equals(Error obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_Code == null && obj.Code != null) || (m_Code != null && obj.Code == null))
            {
                return false;
            }
            if (m_Code != null && obj.Code != null && !obj.Code.Equals(m_Code))
            {
                return false;
            }
            return true;
        }

        public string Code
        {
            get
            {
                return m_Code;
            }
            set
            {
                m_Code = value;
            }
        }
    }
}
