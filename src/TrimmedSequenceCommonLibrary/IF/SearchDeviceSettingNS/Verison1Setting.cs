/*
 * Holds the community string used as the version-1 search setting, with a copy method and a
 * comparison that treats two null communities as equal.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    /// <summary>
    /// バージョン1の検索設定(コミュニティ名)
    /// </summary>
    public class Verison1Setting
    {
        #region private member
        private string m_Community;
        #endregion

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>object</returns>
        public Verison1Setting Clone()
        {
            Verison1Setting ret = new Verison1Setting();
            // Strings are immutable, so sharing the reference still gives a copy independent of
            // this one.
            ret.Community = this.m_Community;
            return ret;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>bool</returns>
        public bool Equals( Verison1Setting obj )
        {
            // A null argument is never equal.
            if ( obj == null )
            {
                return false;
            }

            // When exactly one side is null they are unequal; when both are null the check falls
            // through to true.
            if ( ( this.m_Community == null && obj.Community != null ) ||
                 ( this.m_Community != null && obj.Community == null ) )
            {
                return false;
            }
            else
            {
                if ( this.m_Community != null && obj.Community != null )
                {
                    // string.Equals is ordinal and case-sensitive, so "public" and "Public"
                    // differ.
                    if ( !obj.Community.Equals( this.m_Community ) )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region property
        /// <summary>
        /// Community
        /// </summary>
        public string Community
        {
            get { return m_Community; }
            set { m_Community = value; }
        }
        #endregion
    }
}
