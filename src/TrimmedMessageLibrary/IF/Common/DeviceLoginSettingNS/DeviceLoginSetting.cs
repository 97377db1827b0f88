/*
 * Pairs an OperatorInfo object with a DeviceLock string and gives them copy and value comparison.
 * The object is copied and compared through its own Clone and Equals, while the string is copied
 * by reference and compared with string.Equals. In both operations, a part that is null on each
 * side counts as a match.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceLoginSettingNS
{
    public class DeviceLoginSetting
    {
        /// <summary>
        /// OperatorInfo is cloned only when set, so that Clone is never called on null. DeviceLock
        /// is assigned directly because strings are immutable.
        /// </summary>
        public DeviceLoginSetting Clone()
        {
            var clone = new DeviceLoginSetting();

            if (this.m_OperatorInfo != null)
            {
                clone.OperatorInfo = this.m_OperatorInfo.Clone();
            }
            clone.DeviceLock = this.m_DeviceLock;
            return clone;
        }

        /// <summary>
        /// Checks OperatorInfo before DeviceLock and returns false at the first mismatch, so a
        /// difference in OperatorInfo skips the string comparison entirely.
        /// </summary>
        public bool Equals(DeviceLoginSetting obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_OperatorInfo == null) && (obj.OperatorInfo != null)
                || (this.m_OperatorInfo != null) && (obj.OperatorInfo == null))
            {
                return false;
            }
            if ((this.m_OperatorInfo != null) && (obj.OperatorInfo != null))
            {
                if (!obj.OperatorInfo.Equals(this.m_OperatorInfo))
                {
                    return false;
                }
            }
            // As with OperatorInfo, exactly one null DeviceLock is a mismatch and two nulls are a
            // match.
            if ((this.m_DeviceLock == null) && (obj.DeviceLock != null)
                || (this.m_DeviceLock != null) && (obj.DeviceLock == null))
            {
                return false;
            }
            if ((this.m_DeviceLock != null) && (obj.DeviceLock != null))
            {
                // Ordinal, case-sensitive comparison, so "ab" and "AB" are unequal.
                if (!obj.DeviceLock.Equals(this.m_DeviceLock))
                {
                    return false;
                }
            }
            return true;
        }

        private string m_DeviceLock;
        private OperatorInfo m_OperatorInfo;
        public string DeviceLock
        {
            get
            {
                return this.m_DeviceLock;
            }
            set
            {
                this.m_DeviceLock = value;
                return;
            }
        }

        public OperatorInfo OperatorInfo
        {
            get
            {
                return this.m_OperatorInfo;
            }
            set
            {
                this.m_OperatorInfo = value;
                return;
            }
        }
    }
}
