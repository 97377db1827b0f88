/*
 * Wraps a single AuthKey string behind a read-write property. Clone copies the key into a new
 * instance, and Equals compares the keys of two instances.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS
{
    public class OperatorInfo
    {
        public OperatorInfo Clone()
        {
            var clone = new OperatorInfo();
            clone.AuthKey = this.m_AuthKey;
            return clone;
        }
        /// <summary>
        /// A null argument gives false. Otherwise the two are equal when both keys are null, or
        /// when both are set and match by ordinal, case-sensitive comparison.
        /// </summary>
        public bool Equals(OperatorInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_AuthKey == null) && (obj.AuthKey != null)
                || (this.m_AuthKey != null) && (obj.AuthKey == null))
            {
                return false;
            }
            if ((this.m_AuthKey != null) && (obj.AuthKey != null))
            {
                if (!obj.AuthKey.Equals(this.m_AuthKey))
                {
                    return false;
                }
            }
            return true;
        }

        private string m_AuthKey;
        public string AuthKey
        {
            get
            {
                return this.m_AuthKey;
            }
            set
            {
                this.m_AuthKey = value;
                return;
            }
        }
    }
}
