/*
 * Holds a string list (BroadcastList), an integer BroadCastTime and an optional ScopeIDForMacOS,
 * with a copy and a comparison method. Clone gives the copy its own array while sharing the string
 * elements, and Equals compares the list by element order, the time by value and the ScopeID
 * through its Equals.
 */
using System;
using System.Linq;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    /// <summary>
    /// BroadcastSetting class
    /// </summary>
    public class BroadcastSetting
    {
        #region Members of BroadcastSetting
        /// <summary>
        /// BroadcastSetting.Clone methos
        /// </summary>
        /// <returns>return new instance of the BroadcastSetting class</returns>
        public BroadcastSetting Clone()
        {
            BroadcastSetting clone = new BroadcastSetting();
            if (m_BroadcastList != null)
            {
                // A new array of the same length is filled element by element, so replacing an
                // entry in the clone's list does not change this instance; a null list stays null
                // on the copy.
                clone.BroadcastList = new string[m_BroadcastList.Length];
                for (int i = 0; i < m_BroadcastList.Length; i++)
                {
                    clone.BroadcastList[i] = m_BroadcastList[i];
                }
            }
            clone.BroadCastTime = m_BroadCastTime;
            // ScopeIDForMacOS is assigned directly rather than through a Clone call.
            clone.ScopeIDForMacOS = m_ScopeIDForMacOS;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified BroadcastSetting class.
        /// </summary>
        /// <param name="obj">Specify an instance of the BroadcastSetting class.</param>
        /// <returns>
        /// true : Same 
        /// false : Otherwise 
        /// </returns>
        public bool Equals(BroadcastSetting obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Lists match when both are null or both hold the same strings in the same order
                // via SequenceEqual; ["a","b"] and ["b","a"] are unequal, as are lists of
                // different lengths, and an empty list never equals a null one.
                if (m_BroadcastList == null && obj.BroadcastList != null
                || (m_BroadcastList != null && obj.BroadcastList == null))
                {
                    return false;
                }
                else if (m_BroadcastList != null && obj.BroadcastList != null
                && !obj.BroadcastList.SequenceEqual(m_BroadcastList))
                {
                    return false;
                }
            }
            // obj is known to be non-null here because the null case returned above; the int time
            // is compared by value.
            if (!obj.BroadCastTime.Equals(this.m_BroadCastTime))
            {
                return false;
            }
            // Both null passes and exactly one null fails; otherwise this instance's ScopeID
            // decides via its Equals with obj's value as the argument, the reverse direction of
            // the list comparison.
            if (obj.ScopeIDForMacOS == null || this.m_ScopeIDForMacOS == null)
            {
                if (obj.ScopeIDForMacOS != null || this.m_ScopeIDForMacOS != null)
                {
                    return false;
                }
            }
            else
            {
                if (!this.m_ScopeIDForMacOS.Equals(obj.ScopeIDForMacOS))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion Members of BroadcastSetting

        #region Private members
        private string[] m_BroadcastList;

        private int m_BroadCastTime;

        private ScopeID m_ScopeIDForMacOS;

        #endregion Private members

        #region public members

        /// <summary>
        /// Property. Gets or sets BroadcastList.
        /// </summary>
        public string[] BroadcastList
        {
            get
            {
                return this.m_BroadcastList;
            }
            set
            {
                this.m_BroadcastList = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets BroadCastTime.
        /// </summary>
        public int BroadCastTime
        {
            get
            {
                return this.m_BroadCastTime;
            }
            set
            {
                this.m_BroadCastTime = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets the ScopeIDForMacOS.
        /// </summary>
        public ScopeID ScopeIDForMacOS
        {
            get
            {
                return this.m_ScopeIDForMacOS;
            }
            set
            {
                this.m_ScopeIDForMacOS = value;
            }
        }
        #endregion public members
    }
}
